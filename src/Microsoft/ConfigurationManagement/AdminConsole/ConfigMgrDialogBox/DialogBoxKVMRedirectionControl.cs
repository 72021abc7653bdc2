/*
 * Plain data classes for DataContract serialization, holding no logic or shared state and needing
 * no call order. Two request classes name a target by ResourceID plus an instance number, and
 * KVMRedirectionRequest also carries the action to apply. The other three hold the fields of a
 * started redirection, of a redirection endpoint and of an IP interface, each filled only by
 * setting its properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Microsoft.ConfigurationManagement.AdminConsole.ConfigMgrDialogBox;

public class KVMRedirectionRequest
{
	[DataMember]
	public uint ResourceID { get; set; }

	[DataMember]
	public uint RedirectionInstance { get; set; }

	[DataMember]
	public Redirection_Action RedirectionAction { get; set; }
}

public class IPInterfaceRequest
{
	[DataMember]
	public uint ResourceID { get; set; }

	[DataMember]
	public uint IPInterfaceInstance { get; set; }
}

[DataContract]
public class KVMRedirectionStart
{

	[DataMember]
	public string Hostname { get; set; }

	[DataMember]
	public int RedirectionPort { get; set; }

	[DataMember]
	public string RedirectionProtocol { get; set; }

	[DataMember]
	public string ExecutableName { get; set; }
}

[DataContract]
public class Address
{
	[DataMember]
	public uint RedirectionInstance { get; set; }

	[DataMember]
	public string RedirectionName { get; set; }

	[DataMember]
	public string RedirectionSAPName { get; set; }

	[DataMember]
	public string RedirectionProtocol { get; set; }

	[DataMember]
	public int MaxCurrentEnabledSAPs { get; set; }

	[DataMember]
	public string SharingMode { get; set; }

	[DataMember]
	public string RedirectionStatus { get; set; }

	/// <summary>
	/// Stays null when the serialized data omits this member, so check it before enumerating.
	/// </summary>
	[DataMember]
	public List<string> RedirectionSupportedModes { get; set; }
}

[DataContract]
public class IPInterface 
{
	[DataMember]
	public uint IPInterfaceInstance { get; set; }
	[DataMember]
	public string ElementName { get; set; }
	[DataMember]
	public string IPv4Address { get; set; }
	[DataMember]
	public string IPv6Address { get; set; }
} 
