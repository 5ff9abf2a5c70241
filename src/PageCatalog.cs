/*
 * Loads a node's index records when constructed and keeps the text from its kind-26 record as the
 * message class.
 */
using System.Collections.Generic;

internal sealed class PageCatalog
{
	private BellaVio.PstFile file;
	private ulong id;
	private string messageClass;

	internal PageCatalog(ulong id, BellaVio.PstFile file)
	{
		// The id and file must be set before Load runs, since Load and ReadData read them back
		// through the getters.
		SetId(id);
		SetFile(file);
		Load(id);
	}

	internal BellaVio.PstFile GetFile()
	{
		return file;
	}

	private void SetFile(BellaVio.PstFile file)
	{
		this.file = file;
	}



	internal ulong GetId()
	{
		return id;
	}

	private void SetId(ulong id)
	{
		this.id = id;
	}



	public string GetMessageClass()
	{
		return messageClass;
	}

	private void SetMessageClass(string messageClass)
	{
		this.messageClass = messageClass;
	}



	private void Load(ulong id)
	{
		IndexRecord[] records = GetFile().GetNodeReader().ReadIndexRecords(id);
		ReadRecords(records);
	}

	private void ReadRecords(IEnumerable<IndexRecord> records)
	{
		foreach (IndexRecord record in records)
		{
			IndexRecord current = record;

			ushort kind = current.GetKind();
			// If several records have kind 26, the last one wins.
			if (kind == 26)
			{
				SetMessageClass(ReadString(current.GetDataValue()));
			}
		}
	}

	private string ReadString(uint value)
	{
		string text = null;

		byte[] data = ReadData(value);

		if (data != null)
		{
			text = ByteHelper.ReadString(GetFile(), data);
		}

		return text;
	}

	/// <summary>
	/// A value of 0 skips the block read and leaves the message class null. Otherwise the block
	/// reader is given the catalog id and this value.
	/// </summary>
	private byte[] ReadData(uint value)
	{
		byte[] data = null;

		if (value > 0)
		{
			data = GetFile().GetBlockReader().ReadBlock(GetId(), value);
		}

		return data;
	}
}
