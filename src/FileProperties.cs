/*
 * Holds one message's properties as plain fields with getter and setter pairs. Setters store
 * values unchanged, with no checks and no links between fields, so whatever code fills an instance
 * decides what each field holds.
 */
using System;


internal sealed class FileProperties
{
	public FileProperties()
	{
	}



	/// <summary>
	/// Unset fields keep their type default: 0 for numeric fields, false for bools, null for
	/// strings and arrays, and DateTime.MinValue for dates.
	/// </summary>
	private uint flags;
	public uint GetFlags()
	{
		return flags;
	}
	public void SetFlags(uint value)
	{
		flags = value;
	}


	private string subject;
	public string GetSubject()
	{
		return subject;
	}
	public void SetSubject(string value)
	{
		subject = value;
	}


	private uint status;
	public uint GetStatus()
	{
		return status;
	}
	public void SetStatus(uint value)
	{
		status = value;
	}


	private string sender;
	public string GetSender()
	{
		return sender;
	}
	public void SetSender(string value)
	{
		sender = value;
	}


	/// <summary>
	/// default(DateTime) equals DateTime.MinValue, so an unset date cannot be told apart from one
	/// explicitly set to that value.
	/// </summary>
	private DateTime created;
	public DateTime GetCreated()
	{
		return created;
	}
	public void SetCreated(DateTime value)
	{
		created = value;
	}


	private string displayName;
	public string GetDisplayName()
	{
		return displayName;
	}
	public void SetDisplayName(string value)
	{
		displayName = value;
	}


	/// <summary>
	/// This is independent of readFlags; setting one leaves the other unchanged.
	/// </summary>
	private bool isRead;
	public bool GetIsRead()
	{
		return isRead;
	}
	public void SetIsRead(bool value)
	{
		isRead = value;
	}


	/// <summary>
	/// This is not derived from attachmentCount, so the two can disagree if callers set only one.
	/// </summary>
	private bool hasAttachments;
	public bool GetHasAttachments()
	{
		return hasAttachments;
	}
	public void SetHasAttachments(bool value)
	{
		hasAttachments = value;
	}


	private string recipients;
	public string GetRecipients()
	{
		return recipients;
	}
	public void SetRecipients(string value)
	{
		recipients = value;
	}


	/// <summary>
	/// The array reference is stored as given, so later changes to the caller's array show through
	/// GetBody.
	/// </summary>
	private byte[] body;
	public byte[] GetBody()
	{
		return body;
	}
	public void SetBody(byte[] value)
	{
		body = value;
	}


	private string messageClass;
	public string GetMessageClass()
	{
		return messageClass;
	}
	public void SetMessageClass(string value)
	{
		messageClass = value;
	}


	private string topic;
	public string GetTopic()
	{
		return topic;
	}
	public void SetTopic(string value)
	{
		topic = value;
	}


	private DateTime modified;
	public DateTime GetModified()
	{
		return modified;
	}
	public void SetModified(DateTime value)
	{
		modified = value;
	}


	private uint size;
	public uint GetSize()
	{
		return size;
	}
	public void SetSize(uint value)
	{
		size = value;
	}


	private uint priority;
	public uint GetPriority()
	{
		return priority;
	}
	public void SetPriority(uint value)
	{
		priority = value;
	}


	private uint importance;
	public uint GetImportance()
	{
		return importance;
	}
	public void SetImportance(uint value)
	{
		importance = value;
	}


	private uint sensitivity;
	public uint GetSensitivity()
	{
		return sensitivity;
	}
	public void SetSensitivity(uint value)
	{
		sensitivity = value;
	}


	/// <summary>
	/// This is 64 bits wide, wider than the 32-bit ids that IndexRecord and PageRecord read.
	/// </summary>
	private ulong nodeId;
	public ulong GetNodeId()
	{
		return nodeId;
	}
	public void SetNodeId(ulong value)
	{
		nodeId = value;
	}

	/// <summary>
	/// This is stored by reference, like body, entryId and recordKey; none of the byte-array
	/// setters copy.
	/// </summary>
	private byte[] searchKey;
	public byte[] GetSearchKey()
	{
		return searchKey;
	}
	public void SetSearchKey(byte[] value)
	{
		searchKey = value;
	}


	/// <summary>
	/// This is separate from internetCodePage; neither setter affects the other.
	/// </summary>
	private uint codePage;
	public uint GetCodePage()
	{
		return codePage;
	}
	public void SetCodePage(uint value)
	{
		codePage = value;
	}


	private byte[] entryId;
	public byte[] GetEntryId()
	{
		return entryId;
	}
	public void SetEntryId(byte[] value)
	{
		entryId = value;
	}


	private byte[] recordKey;
	public byte[] GetRecordKey()
	{
		return recordKey;
	}
	public void SetRecordKey(byte[] value)
	{
		recordKey = value;
	}


	private uint accessLevel;
	public uint GetAccessLevel()
	{
		return accessLevel;
	}
	public void SetAccessLevel(uint value)
	{
		accessLevel = value;
	}


	private DateTime delivered;
	public DateTime GetDelivered()
	{
		return delivered;
	}
	public void SetDelivered(DateTime value)
	{
		delivered = value;
	}


	private uint internetCodePage;
	public uint GetInternetCodePage()
	{
		return internetCodePage;
	}
	public void SetInternetCodePage(uint value)
	{
		internetCodePage = value;
	}


	private uint attachmentCount;
	public uint GetAttachmentCount()
	{
		return attachmentCount;
	}
	public void SetAttachmentCount(uint value)
	{
		attachmentCount = value;
	}


	private uint readFlags;
	public uint GetReadFlags()
	{
		return readFlags;
	}
	public void SetReadFlags(uint value)
	{
		readFlags = value;
	}
}
