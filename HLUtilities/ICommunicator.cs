/*
 * Declares two bool control-enabling queries, plus Cancel and Abort.
 */
namespace HLUtilities
{
  public interface ICommunicator
  {
    bool EnableControlsIfSucceeded();
    bool EnableControlsIfFailed();
    void Cancel();
    void Abort();
  }
}
