/*
 * Names the request verbs sent to the site server provider, as RBACheck.UserHaveAccess does with
 * IsUserAuthorized: the constant goes in the first slot of a two-string request array and a JSON
 * payload goes in the second. The hyphenated suffixes group verbs by target. "-System" forms act
 * on one resource, and "-Collection" forms act on a collection. Because every member is const, its
 * value is copied into each calling assembly at compile time. A changed string therefore takes
 * effect in another assembly only after that assembly is rebuilt.
 */
namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
    /// <summary>
    /// Only string constants are declared and the class has no instance members, so it is never
    /// instantiated for use.
    /// </summary>
    public class Commands
    {
        public const string GetSettings = "Get-Settings";
        public const string SetSettings = "Set-Settings";
        public const string DiscoverySystem = "Discover-System";
        public const string DiscoveryOnCollection = "Discover-Collection";
        /// <summary>
        /// The power verbs come in per-system and per-collection variants. Supported states and
        /// state changes each have both forms, while status has only a system form.
        /// </summary>
        public const string PowerStatus = "PowerStatus-System";
        public const string SupportedPowerStates = "PowerSupportedStates-System";
        public const string PowerStateChange = "PowerStateChange-System";
        public const string SupportedPowerStatesForCollection = "PowerSupportedStates-Collection";
        public const string PowerStateChangeForCollection = "PowerStateChange-Collection";
        public const string BootStatusSystem = "BootStatus-System";
        public const string BootChangeSystem = "BootChange-System";
        /// <summary>
        /// The IsNext and IsDefault suffixes replace the "-System" suffix, so these two are
        /// separate verbs alongside BootChange-System, not parameters of it.
        /// </summary>
        public const string BootChangeIsNext = "BootChange-IsNext";
        public const string BootChangeIsDefault = "BootChange-IsDefault";
        public const string TextRedirectionEnumerateSystem = "TextREnumerate-System";
        public const string TextRedirectionConnectSystem = "TextRConnect-System";
        public const string TextRedirectionDisableSystem = "TextRDisable-System";
        public const string USBRedirectionEnumerateSystem = "USBREnumerate-System";
        public const string USBRedirectionConnectSystem = "USBRConnect-System";
        public const string USBRedirectionDisableSystem = "USBRDisable-System";
        public const string USBRedirectionDisableForCollection = "USBRDisable-Collection";
        public const string USBRedirectionConnectForCollection = "USBRConnect-Collection";
        public const string IndicationRequest = "IndicationStatus-System";
        public const string IndicationUpdate = "IndicationUpdate-System";
        public const string IndicationUpdateForce = "IndicationUpdateForce-System";
        public const string InventoryForSystem = "Inventory-System";
        /// <summary>
        /// UserHaveAccess sends this verb with a serialized DomainUser. It reads the reply's second
        /// element back into a DomainUser to get the Authorized flag.
        /// </summary>
        public const string IsUserAuthorized = "User-IsAuthorized";
        public const string RecordLogForsystem = "RecordLogAll-System";
        public const string LogSccm = "Log-SCCMStatus";
        public const string GetBootToImageConfig = "Get-BootToImageConfiguration";
        public const string StartBootToImage = "BootToImageStart-System";
        public const string GetDeployImageList = "Get-DeployImageList";
        public const string SetDeployImageList = "Set-DeployImageList";
        /// <summary>
        /// These three values have no hyphen, unlike most verbs here, so any code that splits verbs
        /// on "-" gets no suffix from them.
        /// </summary>
        public const string SetScheduledTask = "SetScheduledTask";
        public const string GetScheduleTaskCollection = "GetScheduledTasks";
        public const string ModifyScheduleTask = "ModifyScheduledTask";
        public const string GetFirmwareUpgradeInstances = "EnumerateFirmwareUpgradeInstances";
        public const string GetFirmwareUpgradeInstancesCollection = "EnumerateFirmwareUpgradeInstancesCollection";
        public const string StartFirmwareUpgrade = "Start-FirmwareUpgrade";
        public const string GetFUUris = "Get-FWImageList";
        public const string SetFUUris = "Set-FWImageList";
        public const string StartFirmwareUpgradeOnCollection = "FirmwareUpgradeOnCollection";
        public const string KVMRedirectionEnumerateSystem = "KVMREnumerate-System";
        public const string KVMRedirectionStartSystem = "KVMRStart-System";
        public const string KVMRedirectionDisableSystem = "KVMRDisable-System";
        public const string KVMRCLOSESSH = "KVMRSSH-Close";
        public const string IPInterfaceEnumeration = "IPInterfaceEnumerate";
        /// <summary>
        /// The exact spellings and casing are kept as written, with lowercase starts on some and a
        /// plain word on others. They may not be normalized without changing the strings that are
        /// sent.
        /// </summary>
        public const string GETTARGETPASSWORD = "get-TargetPassword";
        public const string CHECK_FOR_UNOWN = "check-Unown";
        public const string UNOWN = "Unown";
        public const string ENUMERATE_DISK_WIPE = "Enumerate-DiskWipe";
        public const string WIPE_DISK = "WipeDisk";
        public const string OMD_READ = "OMD-Read";
        public const string OMD_UPDATE = "OMD-Update";
        public const string OMD_DELETE = "OMD-Delete";
        public const string POWER_RESTART = "power-restart";
    }
}
