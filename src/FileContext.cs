/// <summary>
/// Reads records from a structured container file and holds what they describe. FileContext is
/// built around a BellaVio.PstFile and immediately loads node 97. That node fills a GUID list, a
/// list of IndexEntry values with a key-to-id lookup, and a raw byte block. ContentNode loads one
/// node's records through a FileContext and copies known record kinds into its properties. Both go
/// through the ReadBlock overloads, which pick between heap ids and sub-node ids. Header,
/// MessageProperties and Defaults only hold values, and PstFileRegistry is a process-wide,
/// lock-guarded map from streams to opened files.
/// </summary>
internal sealed class Header
{
	private uint kind;
	private ulong offset;
	private byte[] payload;
	private uint flags;
	private string title;
	private uint count;
	private uint limit;
	private bool enabled;
	private string label;
	private uint width;
	private uint height;
	private uint depth;
	private uint tag;
	public Header()
	{
	}
	public uint GetKind()
	{
		return kind;
	}

	public void SetKind(uint value)
	{
		kind = value;
	}
	public ulong GetOffset()
	{
		return offset;
	}

	public void SetOffset(ulong value)
	{
		offset = value;
	}
	public byte[] GetPayload()
	{
		return payload;
	}

	public void SetPayload(byte[] value)
	{
		payload = value;
	}
	public uint GetFlags()
	{
		return flags;
	}

	public void SetFlags(uint value)
	{
		flags = value;
	}
	public string GetTitle()
	{
		return title;
	}

	public void SetTitle(string value)
	{
		title = value;
	}
	public uint GetCount()
	{
		return count;
	}

	public void SetCount(uint value)
	{
		count = value;
	}
	public uint GetLimit()
	{
		return limit;
	}

	public void SetLimit(uint value)
	{
		limit = value;
	}
	public bool IsEnabled()
	{
		return enabled;
	}

	public void SetEnabled(bool value)
	{
		enabled = value;
	}
	public string GetLabel()
	{
		return label;
	}

	public void SetLabel(string value)
	{
		label = value;
	}
	public uint GetWidth()
	{
		return width;
	}

	public void SetWidth(uint value)
	{
		width = value;
	}
	public uint GetHeight()
	{
		return height;
	}

	public void SetHeight(uint value)
	{
		height = value;
	}
	public uint GetDepth()
	{
		return depth;
	}

	public void SetDepth(uint value)
	{
		depth = value;
	}
	public uint GetTag()
	{
		return tag;
	}

	public void SetTag(uint value)
	{
		tag = value;
	}
}
/// <summary>
/// Populated entirely inside its constructor, so the FileContext passed in must already have
/// finished its own initialization.
/// </summary>
internal sealed class ContentNode
{
	private ulong nodeId;
	private FileContext context;
	private System.Guid guid;
	private string name;
	private ObjectRef body;
	private ObjectRef html;
	private ObjectRef rtf;
	private uint propCount;
	public ContentNode(ulong nodeId, FileContext context)
	{
		this.nodeId = nodeId;
		this.context = context;
		// Any read or parse failure in Load surfaces as an exception from the constructor, and no
		// partly built ContentNode is returned.
		Load();
	}

	public System.Guid GetGuid()
	{
		return guid;
	}
	public void SetGuid(System.Guid value)
	{
		guid = value;
	}
	public string GetName()
	{
		return name;
	}
	public void SetName(string value)
	{
		name = value;
	}
	public ObjectRef GetBody()
	{
		return body;
	}
	public void SetBody(ObjectRef value)
	{
		body = value;
	}
	public ObjectRef GetHtml()
	{
		return html;
	}
	public void SetHtml(ObjectRef value)
	{
		html = value;
	}
	public ObjectRef GetRtf()
	{
		return rtf;
	}
	public void SetRtf(ObjectRef value)
	{
		rtf = value;
	}

	public uint GetPropCount()
	{
		return propCount;
	}

	private void SetPropCount(uint value)
	{
		propCount = value;
	}
	private void Load()
	{
		IndexRecord[] records = context.GetFile().GetNodeReader().ReadIndexRecords(nodeId);
		ParseProperties(records);
	}
	/// <summary>
	/// Records whose kind matches no case are skipped. If two records share a kind, the later one
	/// overwrites the earlier value, because each case simply calls a setter.
	/// </summary>
	public void ParseProperties(System.Collections.Generic.IEnumerable<IndexRecord> records)
	{
		foreach (IndexRecord record in records)
		{
			switch (record.GetKind())
			{
			case 4089:
				// The Guid(byte[]) constructor throws ArgumentException unless the block is
				// exactly 16 bytes long.
				SetGuid(new System.Guid(context.ReadBlock(nodeId, record.GetDataValue())));
				break;
			case 12289:
				SetName(ByteHelper.ReadString(context.GetFile(), context.ReadBlock(nodeId, record.GetDataValue())));
				break;
			case 13792:
				SetBody(new ObjectRef(ByteHelper.ToStream(context.ReadBlock(nodeId, record.GetDataValue()))));
				break;
			case 13795:
				SetHtml(new ObjectRef(ByteHelper.ToStream(context.ReadBlock(nodeId, record.GetDataValue()))));
				break;
			case 13799:
				SetRtf(new ObjectRef(ByteHelper.ToStream(context.ReadBlock(nodeId, record.GetDataValue()))));
				break;
			case 26623:
				// Unlike the other cases, the record's data value is stored as the count itself,
				// and no block is read.
				SetPropCount(record.GetDataValue());
				break;
			}
		}
	}
}
internal sealed class FileContext
{
	/// <summary>
	/// Filled in file order from kind 2 records. Like the other public collections here, it can be
	/// modified by any caller after construction.
	/// </summary>
	public System.Collections.Generic.List<System.Guid> Guids;
	public System.Collections.Generic.List<IndexEntry> IndexEntries;
	/// <summary>
	/// Keyed by IndexEntry.GetKey(), which already includes the 32768 offset. Dictionary.Add throws
	/// if two entries produce the same key, which aborts construction.
	/// </summary>
	public System.Collections.Generic.Dictionary<uint, uint> IndexLookup;
	public byte[] RawData;
	private BellaVio.PstFile file;
	public FileContext(BellaVio.PstFile file)
	{
		SetFile(file);
		// SetFile must come first, because Initialize reads everything through GetFile().
		Initialize();
	}
	internal BellaVio.PstFile GetFile()
	{
		return file;
	}

	private void SetFile(BellaVio.PstFile value)
	{
		file = value;
	}
	private void Initialize()
	{
		Guids = new System.Collections.Generic.List<System.Guid>();
		IndexEntries = new System.Collections.Generic.List<IndexEntry>();
		IndexLookup = new System.Collections.Generic.Dictionary<uint, uint>();
		// All three collections and RawData come from this one node's records. They are created
		// empty first, so they are non-null even if no record matches.
		IndexRecord[] records = GetFile().GetNodeReader().ReadIndexRecords(97ul);

		foreach (IndexRecord record in records)
		{
			switch (record.GetKind())
			{
			case 2:
				{
					byte[] guidBytes = ReadBlock(97ul, record.GetDataValue());
					int position = 0;
					byte[] buffer = new byte[16];
					// Steps 16 bytes at a time, so a 48-byte block gives three GUIDs. A length
					// that is not a multiple of 16 makes the last Array.Copy throw. Reusing one
					// buffer works because the Guid constructor copies the bytes into the struct.
					for (; position < guidBytes.Length; position += 16)
					{
						System.Array.Copy(guidBytes, position, buffer, 0, 16);
						Guids.Add(new System.Guid(buffer));
					}
					// continue skips the RawData assignment at the bottom of the loop. Only the
					// kind 4 case reaches it.
					continue;
				}
			case 3:
				{
					byte[] entryBytes = ReadBlock(97ul, record.GetDataValue());
					System.IO.Stream stream = ByteHelper.ToStream(entryBytes);
					// Each IndexEntry consumes 8 bytes from the stream (4 + 2 + 2), so a 24-byte
					// block yields three entries.
					while (stream.Position < stream.Length)
					{
						IndexEntry entry = new IndexEntry(stream);
						IndexEntries.Add(entry);
						IndexLookup.Add(entry.GetKey(), entry.GetEntryId());
					}
					continue;
				}
			// break leaves only the switch, so control falls to the RawData assignment below. With
			// several kind 4 records, the last one's block is kept.
			case 4:
				break;
			default:
				continue;
			}
			RawData = ReadBlock(97ul, record.GetDataValue());
		}
	}
	/// <summary>
	/// OpenNode, OpenFolder and OpenItem each build a fresh object on every call, and nothing is
	/// cached here.
	/// </summary>
	internal PageCatalog OpenNode(ulong nodeId)
	{
		return new PageCatalog(nodeId, GetFile());
	}
	public BellaVio.Folder OpenFolder(ulong nodeId)
	{
		return new BellaVio.Folder(nodeId, GetFile());
	}
	public ContentNode OpenItem(ulong nodeId)
	{
		return new ContentNode(nodeId, this);
	}
	public byte[] ReadBlock(MessageRecord message, uint blockId)
	{
		byte[] data = null;
		// Same split as the node overload, except that the message record supplies the ids:
		// GetFirstRef for the data tree and GetSecondRef for sub-nodes.
		if (ByteHelper.IsHeapId(blockId))
		{
			FileOffset offset = new FileOffset(blockId);
			PstBlockStream[] blocks = GetFile().GetNodeIndex().ReadNodeValues(message.GetFirstRef(), NodeKind.DataTree);
			data = GetFile().GetNodeReader().ReadBlockData(blocks, offset);
		}
		else
		{
			PstBlockStream[] subBlocks = GetFile().GetNodeIndex().ReadNodeBlocks(message.GetSecondRef(), blockId);
			data = ByteHelper.JoinData(subBlocks);
		}
		return data;
	}
	public byte[] ReadBlock(ulong nodeId, uint blockId)
	{
		byte[] data = null;
		// IsHeapId decides whether the id is resolved against the node's own blocks with a
		// FileOffset or looked up as a sub-node under the descriptor's parent.
		if (ByteHelper.IsHeapId(blockId))
		{
			FileOffset offset = new FileOffset(blockId);
			PstBlockStream[] blocks = GetFile().GetNodeIndex().ReadNode(nodeId);
			data = GetFile().GetNodeReader().ReadBlockData(blocks, offset);
		}
		else
		{
			PstDescriptorEntry descriptor = GetFile().GetNodeIndex().FindNode(nodeId);
			PstBlockStream[] subBlocks = GetFile().GetNodeIndex().ReadNodeBlocks(descriptor.GetSubnodeId(), blockId);
			data = ByteHelper.JoinData(subBlocks);
		}
		return data;
	}
}
/// <summary>
/// Parsed from an 8-byte record: a 32-bit entry id, then 16-bit flags, then a 16-bit key, read in
/// that order from the current stream position.
/// </summary>
internal sealed class IndexEntry
{
	private uint entryId;
	private ushort flags;
	private ushort key;
	public IndexEntry(System.IO.Stream stream)
	{
		entryId = ByteHelper.ReadUInt32(stream);
		flags = ByteHelper.ReadUInt16(stream);
		key = ByteHelper.ReadUInt16(stream);
	}

	public bool IsActive()
	{
		// Only bit 0 of flags is tested. For example, flags 0x0003 counts as active and 0x0002
		// does not.
		return (flags&1) == 1;
	}

	public uint GetEntryId()
	{
		return entryId;
	}

	public uint GetKey()
	{
		// The stored key is shifted up by 32768, so a stored 5 becomes 32773. The largest stored
		// key, 65535, gives 98303, which fits easily in uint.
		return (uint)(key + 32768);
	}
	public override string ToString()
	{
		// Format strings come from StringTable. The key is printed with the same 32768 offset that
		// GetKey applies, so the output matches IndexLookup keys.
		return string.Format(StringTable.GetString(-1747266375), entryId.ToString(StringTable.GetString(-1747266542)), flags, (key + 32768).ToString(StringTable.GetString(-1747266542)), IsActive());
	}
}
internal sealed class MessageProperties
{
	private uint id;
	private bool hidden;
	private byte[] thumbnail;
	private uint sortOrder;
	private ObjectRef stream;
	private string title;
	private string subject;
	private string sender;
	private byte[] contentBytes;
	private uint sizeBytes;
	private string mimeType;
	private bool read;
	private uint created;
	private uint modified;
	private string folderName;
	private string description;
	public MessageProperties()
	{
	}
	public uint GetId()
	{
		return id;
	}

	public void SetId(uint value)
	{
		id = value;
	}
	public bool IsHidden()
	{
		return hidden;
	}

	public void SetHidden(bool value)
	{
		hidden = value;
	}
	public byte[] GetThumbnail()
	{
		return thumbnail;
	}

	public void SetThumbnail(byte[] value)
	{
		thumbnail = value;
	}
	public uint GetSortOrder()
	{
		return sortOrder;
	}

	public void SetSortOrder(uint value)
	{
		sortOrder = value;
	}
	public ObjectRef GetStream()
	{
		return stream;
	}

	public void SetStream(ObjectRef value)
	{
		stream = value;
	}
	public string GetTitle()
	{
		return title;
	}

	public void SetTitle(string value)
	{
		title = value;
	}
	public string GetSubject()
	{
		return subject;
	}

	public void SetSubject(string value)
	{
		subject = value;
	}
	public string GetSender()
	{
		return sender;
	}

	public void SetSender(string value)
	{
		sender = value;
	}
	public byte[] GetContentBytes()
	{
		return contentBytes;
	}

	public void SetContentBytes(byte[] value)
	{
		contentBytes = value;
	}
	public uint GetSizeBytes()
	{
		return sizeBytes;
	}

	public void SetSizeBytes(uint value)
	{
		sizeBytes = value;
	}
	public string GetMimeType()
	{
		return mimeType;
	}

	public void SetMimeType(string value)
	{
		mimeType = value;
	}
	public bool IsRead()
	{
		return read;
	}

	public void SetRead(bool value)
	{
		read = value;
	}
	public uint GetCreated()
	{
		return created;
	}

	public void SetCreated(uint value)
	{
		created = value;
	}
	public uint GetModified()
	{
		return modified;
	}

	public void SetModified(uint value)
	{
		modified = value;
	}
	public string GetFolderName()
	{
		return folderName;
	}

	public void SetFolderName(string value)
	{
		folderName = value;
	}
	public string GetDescription()
	{
		return description;
	}

	public void SetDescription(string value)
	{
		description = value;
	}
}
internal sealed class Defaults
{
	public Defaults()
	{
	}
}
/// <summary>
/// Process-wide singleton that associates each opened stream with its file object. Every read and
/// write of the map happens under one static lock.
/// </summary>
internal sealed class PstFileRegistry
{
	/// <summary>
	/// Keyed by stream instance. Stream keeps default reference equality, so two different stream
	/// objects over the same data are separate keys.
	/// </summary>
	private System.Collections.Generic.Dictionary<System.IO.Stream, BellaVio.PstFile> files = new System.Collections.Generic.Dictionary<System.IO.Stream, BellaVio.PstFile>();
	private PstFileRegistry()
	{
	}

	/// <summary>
	/// Built during type initialization. The private constructor means this is the only instance.
	/// </summary>
	public static readonly PstFileRegistry Instance = new PstFileRegistry();
	private static readonly object syncRoot = new object();
	public void Register(System.IO.Stream stream, BellaVio.PstFile file)
	{
		lock (syncRoot)
		{
			// Registering the same stream twice throws ArgumentException, and the lock is still
			// released.
			files.Add(stream, file);
		}
	}
	public BellaVio.PstFile Lookup(System.IO.Stream stream)
	{
		lock (syncRoot)
		{
			// The dictionary indexer throws KeyNotFoundException for a stream that was never
			// registered or has already been unregistered.
			return files[stream];
		}
	}
	public void Unregister(System.IO.Stream stream)
	{
		lock (syncRoot)
		{
			// Removing a stream that is not present returns false and is otherwise ignored.
			files.Remove(stream);
		}
	}
}
