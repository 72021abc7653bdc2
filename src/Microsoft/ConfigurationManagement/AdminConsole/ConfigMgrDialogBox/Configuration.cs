namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// Marks the plug-in's assembly: utils.SetResourceManager loads the resources from the
    /// assembly that holds this class.
    /// </summary>
    class Configuration
    {
    }
}
