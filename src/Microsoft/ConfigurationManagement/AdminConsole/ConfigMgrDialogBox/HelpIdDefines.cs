/*
 * Shared enumerations, string constants and delegate types for the dialog box namespace: numeric
 * help-topic identifiers, event and message severities, role codes, redirection actions, result
 * codes, transports, week ordinals and window states, plus UI callback signatures. The types hold
 * no state and call nothing. Their meaning lies in the numbers the members carry, so reordering
 * members of an enum without explicit values changes what each member converts to.
 */
using System;
using System.Runtime.Serialization.Json;
namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox
{
/// <summary>
/// The HID_ members run consecutively from 1140 to 1271 and the BID_ members from 1274 to 1278, so
/// a new member needs a value outside both runs unless it is meant to share an existing one.
/// </summary>
public enum HelpIdDefines
	{
		BID_S_SCCMStartingId000047 = 1274,
		BID_S_PageId000011 = 1275,
		BID_PowerControlCollection = 1276,
		BID_C_BootControlId = 1277,
		BID_C_Chapter6 = 1278,
		HID_Cover = 1140,
		HID_TableOfContents = 1141,
		HID_TableOfFigures = 1142,
		HID_NotationsUsed = 1143,
		HID_RevisionHistory = 1144,
		HID_Introduction = 1145,
		HID_ArchitectureOverview = 1146,
		HID_PrerAndSystRequ = 1147,
		HID_InstallingAndUnInstallingAMPS = 1148,
		HID_AMPSDeploymentInCAS = 1149,
		HID_InstallingUpgradingAMPS = 1150,
		HID_UninstallingAMPS = 1151,
		HID_UsingTheAMPSFeatures = 1152,
		HID_AcceTheDASHConfNode = 1153,
		HID_AcceTheDASHScheTaskNode = 1154,
		HID_AcceTheAllDASHCapaSystNode = 1155,
		HID_AcceTheAllDASHManaSystNode = 1156,
		HID_AcceTheAllDASHUnmaSystNode = 1157,
		HID_LoggingInAMPS = 1158,
		HID_ConfiguringDASHInMEM = 1159,
		HID_Authentication = 1160,
		HID_DASHManagementPortsAndTransport = 1161,
		HID_AlertsEventPort = 1162,
		HID_ConfigurationManagerSettings = 1163,
		HID_DASHWakeDuriPackDepl = 1164,
		HID_AutoDiscoveryOfDASHDevices = 1165,
		HID_TLSCertificateForHTTPS = 1166,
		HID_DASHCapableCheck = 1167,
		HID_CloudManageability = 1168,
		HID_MutualAuthentication = 1169,
		HID_ConfigurationInCAS = 1170,
		HID_InformationAboutTheAMPSPlugin = 1171,
		HID_PerformingDASHOperations = 1172,
		HID_Discovery = 1173,
		HID_DiscoveringACollection = 1174,
		HID_DiscoveringADevice = 1175,
		HID_PowerControl = 1176,
		HID_PowerControlOnCollection = 1177,
		HID_PowerControlOnDevice = 1178,
		HID_PowerStates = 1179,
		HID_ScheduledPowerControl = 1180,
		HID_BootControl = 1181,
		HID_TextRedirection = 1182,
		HID_USBRedirection = 1183,
		HID_ConnectingUSBRedirection = 1184,
		HID_DisconnectingUSBRedirection = 1185,
		HID_SubscribingUnSubscribingAlerts = 1186,
		HID_SubscribingAlerts = 1187,
		HID_UnSubscribingAlerts = 1188,
		HID_ReceivingAlerts = 1189,
		HID_Inventory = 1190,
		HID_InventoryCollection = 1191,
		HID_ViewTheDASHInveOrResoExpl = 1192,
		HID_LogEntry = 1193,
		HID_BootToTextImage = 1194,
		HID_SampleUseCases = 1195,
		HID_FirmwareUpdate = 1196,
		HID_FirmwareUpdateOnCollection = 1197,
		HID_FirmwareUpdateOnDevice = 1198,
		HID_BootToBIOSKVMProfile = 1199,
		HID_BootToBIOSOnDevice = 1200,
		HID_KVMRedirection = 1201,
		HID_OpaqueManagementData = 1202,
		HID_Unown = 1203,
		HID_DiskWipe = 1204,
		HID_Troubleshooting = 1205,
		HID_TroubleshootingDASHIssues = 1206,
		HID_TroubleshootingKVMIssues = 1207,
		HID_RoleBasedAdministration = 1208,
		HID_SecurityRole = 1209,
		HID_FullAdministratorSecurityRole = 1210,
		HID_OperAdmiSecuRole = 1211,
		HID_RemoteToolsOperatorSecurityRole = 1212,
		HID_ConfigurationInMEMForAMPS = 1213,
		HID_OverviewOfCollectionsInMEM = 1214,
		HID_OverOfCollObjeSSecuInMEM = 1215,
		HID_MEMCollectionSecurityRights = 1216,
		HID_SecuRighDefiForDASHTask = 1217,
		HID_CollectionClassInstance = 1218,
		HID_ReadOperations = 1219,
		HID_ModifyOperations = 1220,
		HID_SecurityRightsForDASHOperations = 1221,
		HID_SecuRighDefiForDASHSett = 1222,
		HID_Read = 1223,
		HID_Modify = 1224,
		HID_ConfigurationOfAMPS = 1225,
		HID_Steps = 1226,
		HID_SecurityScope = 1227,
		HID_Collection = 1228,
		HID_CaseStudy = 1229,
		HID_BusinessScenario = 1230,
		HID_SolutionDescription = 1231,
		HID_ErrorMessages = 1232,
		HID_DASHScheduledTasks = 1233,
		HID_ScheduleDASHTasks = 1234,
		HID_RecurrencePatterns = 1235,
		HID_OneTimeRecurrencePattern = 1236,
		HID_WeeklyRecurrencePattern = 1237,
		HID_MonthlyRecurrencePattern = 1238,
		HID_CustomRecurrencePattern = 1239,
		HID_DASHScheduledTasks2 = 1240,
		HID_CreatingUserActionReportForAMPS = 1241,
		HID_Prerequisites = 1242,
		HID_OpeningSSRSFromMEM = 1243,
		HID_DeleDefaDataAndProp = 1244,
		HID_AddingNewDatasets = 1245,
		HID_DASHUserActionLogs = 1246,
		HID_Users = 1247,
		HID_SettingParameterProperties = 1248,
		HID_Login = 1249,
		HID_Severity = 1250,
		HID_DateRange = 1251,
		HID_ArrangingTheValuesInTheReport = 1252,
		HID_RenamingTheReportsHeadings = 1253,
		HID_RunningReportInMEM = 1254,
		HID_RunningReportInSSRS = 1255,
		HID_DASHReports = 1256,
		HID_DASHDiagnosticReport = 1257,
		HID_DASHWakeOnLANStatusReport = 1258,
		HID_DASHManagedSystemsReport = 1259,
		HID_DASHUnmanagedSystemsReport = 1260,
		HID_DASHNonDASHSystemsReport = 1261,
		HID_DASHUndiscoveredSystemsReport = 1262,
		HID_DASHMemoryReport = 1263,
		HID_AMPSStatusMonitoring = 1264,
		HID_AllAMPSStatusMessages = 1265,
		HID_Appendix = 1266,
		HID_Provisioning = 1267,
		HID_UsinSelfSignCertForHTTPComm = 1268,
		HID_DiscussionForumLink = 1269,
		HID_ActiDireConfDocu = 1270,
		HID_DASHSupportEmail = 1271
	}

    /// <summary>
    /// Event and EventSeverity give their members the same values 0, 1 and 2, so a numeric cast
    /// between them keeps the level; for example, (EventSeverity)Event.Warning is Warn.
    /// </summary>
    public enum Event
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }

    /// <summary>
    /// CSCCMLog carries a value of this type in its Severity field, which is marked as a data
    /// member for serialization.
    /// </summary>
    public enum EventSeverity
    {
        Info = 0,
        Warn = 1,
        Error = 2
    }
    



       	/// <summary>
       	/// The values follow declaration order, so Error is 0 and Info is 2, the reverse of
       	/// EventSeverity; a numeric cast of EventSeverity.Info (0) therefore yields
       	/// MessageType.Error.
       	/// </summary>
       	public enum MessageType
	{
		Error,
		Warning,
		Info
	}


	/// <summary>
	/// With no explicit values, the 15 members get 0 through 14 by position, so SMS000AR is 8;
	/// inserting a member shifts every later value.
	/// </summary>
	public enum SMSAdminRole
	{
		SMS0001R,
		SMS0002R,
		SMS0003R,
		SMS0004R,
		SMS0006R,
		SMS0007R,
		SMS0008R,
		SMS0009R,
		SMS000AR,
		SMS000BR,
		SMS000CR,
		SMS000ER,
		SMS000FR,
		SMS000GR,
		SMS000HR
	}

	/// <summary>
	/// Values count up from 1, so Connect is 2 and WinRE is 10; no member has the value 0, which is
	/// what default(Redirection_Action) yields.
	/// </summary>
	public enum Redirection_Action
	{
		Enumerate = 1,
		Connect,
		Activate,
		Disable,
		ForceConnect,
		StartKVM,
		SessionEnd,
		Enable,
		StartOSKVM,
		WinRE
	}

	/// <summary>
	/// success is 0 and fail is 1 by position, while unauthorised is fixed at 5003, so an integer
	/// status maps to these three only for 0, 1 and 5003.
	/// </summary>
	public enum Results
	{
		success,
		fail,
		unauthorised = 5003
	}

	/// <summary>
	/// Each string holds a set of characters, one per character of the string, including the
	/// escaped backslash and double quote.
	/// </summary>
	internal static class STRING
	{
		public const string INVALID_CHARACTERS = "[]<>\\/;:|*?\"=+%";

		public const string INVALID_CHARACTERS_TARGET = "<>'&\"";
	}

	/// <summary>
	/// HTTP is 1, HTTPS is 2 and Both is 3, and no member is named for 0.
	/// </summary>
	public enum Transport
	{
		HTTP = 1,
		HTTPS,
		Both
	}

	/// <summary>
	/// First through Fourth are 1 to 4 and Last is 5, so each ordinal converts directly to its
	/// number.
	/// </summary>
	public enum WeekNumbers
	{
		First = 1,
		Second,
		Third,
		Fourth,
		Last
	}
		/// <summary>
		/// Opened is 0, which is also the default value, and Closed is 1.
		/// </summary>
		public enum WindowStatus
    {
        Opened,
        Closed,
    }
	/// <summary>
	/// These UI callback delegate types differ only in the single argument they pass, which is
	/// none, an int, a string array, a string or a bool.
	/// </summary>
	public delegate void UpdateUIWhenProcessingDone();

	public delegate void UpdateUIWhileProcessing();

	public delegate void UpdateUIWithIntParameter(int value);

	public delegate void UpdateUIWithStringArrayParameter(string[] Strings);

	public delegate void UpdateUIWithStringParameter(string String);

	public delegate void UpdateUIwithBoolParameter(bool value);
}
