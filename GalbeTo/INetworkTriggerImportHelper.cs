/*
 * Checks a network-trigger import, returning a DescriptorID plus error text, severity, parent and
 * object.
 */
namespace GalbeTo
{
    public interface INetworkTriggerImportHelper : IBrivelorObject
    {
        DescriptorID CanAddNetworkTrigger(IBrivelorObject importExportCommandHelper, ref string errorText, 
            ref Alert.Severity severity, out IBrivelorObject ieParent, out IBrivelorObject ieObject);
    }
}
