/*
 * Works out the dispatcher address and port once, at construction. It uses Brasatec.dat in the
 * current directory if that file holds a valid address. Otherwise it resolves the default host
 * name through UtilitiesTCP and uses default port 500. Valid reports whether either path finished
 * without an exception.
 */
using System;
using System.IO;

namespace HLUtilities
{
  public class ServerDataRetriever
  {
    #region Data members

    private bool bValid;

    private string sURL;

    private string sAddress;
    private short shPort;

    #endregion

    #region Public Properties

    public bool Valid
    {
      get { return bValid; }
    }

    public string URL
    {
      get { return sURL; }
    }

    public string IP
    {
      get { return sAddress; }
    }

    public short Port
    {
      get { return shPort; }
    }

    #endregion

    #region Constructor

    public ServerDataRetriever()
    {
      try
      {
        if (!ReadBrasatecDataFromFile())
        {
          // defaults for the server dispatcher
          sURL = HLM_BRASATEC.SERVER_DISPATCHER_URL;
          sAddress = UtilitiesTCP.GetAddressFromURL(sURL).ToString();
          shPort = HLM_BRASATEC.SERVER_DISPATCHER_DEFAULT_PORT;
        }

        bValid = true;
      }
      catch
      {
        // Any exception, such as a file without ':', a port over 32767 or a failed lookup, leaves
        // Valid false and skips the fallback.
        bValid = false;
      }
    }

    #endregion

    // reads the Brasatec.dat, it sets the members if found and returns true else returns false
    private bool ReadBrasatecDataFromFile()
    {
      bool bSuccess;

      if (File.Exists("Brasatec.dat"))
      {
        byte[] buff = new byte[1024];

        int length;
        using (FileStream sr = File.OpenRead("Brasatec.dat"))
        {
          length = sr.Read(buff, 0, 1023);

          sr.Close();
        }

        char[] cIP = new char[length];

        for (int i = 0; i < length; ++i)
        {
          cIP[i] = (char)(buff[i]);
        }

        string sIPandPort = new string(cIP);

        string[] sArguments = sIPandPort.Split(':');

        sAddress = sArguments[0];
        shPort = short.Parse(sArguments[1]);

        bSuccess = UtilitiesTCP.IsValidIP(sAddress) && (shPort > 0);
      }
      else
      {
        bSuccess = false;
      }

      return bSuccess;
    }
  }
}
