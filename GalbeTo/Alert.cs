using System;
using System.Drawing;
namespace GalbeTo
{
 /// <summary>
 /// Summary description for Alert.
 /// </summary>
 public class Alert
 {
  #region vars
  string name="";
  Errors error=Errors.none;
  string details="";
  Severity severity=Severity.none;



  /// <summary>
  /// The order must follow Severity's numeric values: none=0 is green, critical=1 is red and
  /// warning=2 is yellow, because Icon indexes this array by casting the severity. The icons are
  /// loaded once, when the type is first used.
  /// </summary>
  private static Icon[] icons=new Icon[]{

   ImageLib.GetIcon(ImageLib.IconGreenflag),
   ImageLib.GetIcon(ImageLib.IconRedflag),
   ImageLib.GetIcon(ImageLib.IconYellowflag)
  };
  #endregion

  /// <summary>
  /// The TagObject is a container object.
  /// </summary>
  /// <value>The object in Tag.</value>
  public object Tag
  {
   get{
    return tagObject;}
   set{
    tagObject=value;}
  }
  private object tagObject;

  /// <summary>
  /// Makes a new alert.
  /// </summary>
  public Alert()
  {

  }

  /// <summary>
  /// This returns the error in the alert.
  /// </summary>
  /// <value>The error value in Alert.</value>
  public Errors Value
  {
   get
   {
    return error;}
   set
   {
    error=value;}
  }
  /// <summary>
  /// This returns the alert category icons
  /// </summary>
  /// <value>An array of Alert Category icons.</value>
  public static Icon[] Icons
  {
   get
   {
    return icons;}

  }

  /// <summary>
  /// This returns the alert category icon
  /// </summary>
  /// <value>An Alert Category icon.</value>
  public Icon Icon
  {
   get
   {
    // A Severity value outside 0 to 2 throws IndexOutOfRangeException here.
    return icons[(int)severity];}

  }

  /// <summary>
  /// Returns a string value that represents the severity.
  /// </summary>
  /// <value>The severity mode.</value>
  public string SeverityAsString
  {
   get
   {
    string s=Enum.GetName(typeof(Severity),severity);
    return DescriptorStringConverter.ConvertEnumToLanguageString(s);}
  }

  /// <summary>
  /// Gets or sets the severity of the alert.
  /// </summary>
  /// <value>The severity mode.</value>
  public Severity Severeness
  {
   get
   {
    return severity;}
   set
   {
    severity=value;}
  }

  /// <summary>
  /// This returns the alert name.
  /// </summary>
  /// <value>The alert name.</value>
  public string Name
  {
   get
   {
    return name;}
   set
   {
    name=value;}
  }

  /// <summary>
  /// This returns the alert details.
  /// </summary>
  /// <value>The alert details.</value>
  public string Details
  {
   get
    {
     return details;}
   set
    {
     details=value;}
  }

  /// <summary>
  /// This returns the description of the severity icon.
  /// </summary>
  /// <param name="icon">The icon whose description is required.</param>
  /// <returns>The description of the icon.</returns>
  public static string GetIconDescription(Icon icon)
  {
   // Icons are matched by reference, so only icons taken from Icons are recognised; any other
   // icon, or null, gives an empty string.
   int index=0;
   foreach (Icon icn in Icons)
   {
    if (icn==icon && index==0)
    {
     return StringLib.stringInformative;
    }
    else if (icn==icon && index==1)
    {
     return StringLib.stringCritical;
    }
    else if (icn==icon && index==2)
    {
     return StringLib.stringWarning;
    }
    index++;
   }
   return "";
  }

  /// <summary>
  /// This returns the alert type of the alert as an index.
  /// </summary>
  /// <returns>The index of the alert type:
  ///  0 - information, 1 - critical, 2 - warning.
  /// </returns>

   public int GetSeverityIconIndex()
    {
    // This gives the same numbers as the cast in Icon; none and any undefined value fall through
    // to 0.
    switch(Severeness)
     {
     case Severity.critical:return 1;
     case Severity.none:break;
     case Severity.warning:return 2;
     }
    return 0;
    }


  /// <summary>
  /// This logs the Alert into the logger
  /// </summary>
  public void Report()
  {
   // An alert with no severity is not logged unless it is forced.
   if (severity!=Severity.none)
   {
    Logger.Log(this);
   }
  }

  /// <summary>
  /// This logs the Alert into the logger
  /// </summary>
  /// <param name="enforce">If true, the Alert will be reported no matter what.</param>
  public void Report(bool enforce)
  {
   if (!enforce)Report();
   else
    {
     Logger.Log(this);
    }
  }

  /// <summary>
  /// Converts the error value of this instance to a String.
  /// </summary>
  /// <returns>The string representation of the value of this instance.</returns>
  public override string ToString()
  {
   // Enum.GetName returns null when error is not a defined member.
   string s=Enum.GetName(typeof(Errors),error);
   return DescriptorStringConverter.ConvertEnumToLanguageString(s);
  }
  /// <summary>
  /// The severity of an alert: none, critical or warning.
  /// </summary>
  public enum Severity
  {
   /// <summary>
   /// These values are used as indexes into icons, so reordering or adding members must keep that
   /// array in step.
   /// </summary>
   none=0,critical,warning
  }
 }

}
