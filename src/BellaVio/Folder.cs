/*
 * Builds one mail folder of a PST store from its node. The constructor reads the folder's property
 * records, then its hierarchy and contents tables, and exposes the results through read-only
 * properties. String properties are fetched as separate blocks through the store's block reader,
 * while counts and flags come straight from the record value. Each row of the hierarchy table
 * becomes a child Folder through the same constructor, so loading a folder also loads its
 * subfolders' properties in turn. Each row of the contents table becomes a PageCatalog, and
 * BuildMailIndex later groups those mail items by message class.
 */
using System.Collections.Generic;
namespace BellaVio
{
    public partial class Folder
    {
        /// <summary>
        /// Node id this folder was read from; the hierarchy and contents table ids and every string
        /// block lookup are derived from it.
        /// </summary>
        ulong folderNodeId;
        /// <summary>
        /// Index from message class to mails; it stays null until BuildMailIndex first runs.
        /// </summary>
        Dictionary<string, List<PageCatalog>> mailsByKey;
        PstFile store;
        string displayName;
        uint itemCount;
        uint unreadItemCount;
        bool hasChildren;
        string containerClassName;
        string commentText;
        IEnumerable<Folder> childFolders;
        IEnumerable<PageCatalog> mailItems;

        /// <summary>
        /// The order matters: the store must be set before LoadProperties reads through it, and
        /// both collections start empty so Folders and GetMailItems stay non-null when a table node
        /// is absent.
        /// </summary>
        internal Folder(ulong identifier, PstFile file)
        {
            this.folderNodeId = identifier;
            this.SetStore(file);
            this.SetChildFolders(new List<Folder>());
            this.SetMailItems(new List<PageCatalog>());
            this.LoadProperties();
        }
        internal PstFile GetStore()
        {
            return this.store;
        }
        void SetStore(PstFile value)
        {
            this.store = value;
        }
        
        public string Name { get { return this.displayName; } }
        void SetDisplayName(string value)
        {
            this.displayName = value;
        }

        public uint ContentCount { get { return this.itemCount; } }
        void SetItemCount(uint value)
        {
            this.itemCount = value;
        }

        public uint ContentUnreadCount { get { return this.unreadItemCount; } }
        void SetUnreadItemCount(uint value)
        {
            this.unreadItemCount = value;
        }
        
        public bool HasSubFolders { get { return this.hasChildren; } }
        void SetHasChildren(bool value)
        {
            this.hasChildren = value;
        }

        public string ContainerClass { get { return this.containerClassName; } }
        void SetContainerClassName(string value)
        {
            this.containerClassName = value;
        }

        public string Comment { get { return this.commentText; } }
        void SetCommentText(string value)
        {
            this.commentText = value;
        }

        public IEnumerable<Folder> Folders { get { return this.childFolders; } }
        void SetChildFolders(IEnumerable<Folder> value)
        {
            this.childFolders = value;
        }

        internal IEnumerable<PageCatalog> GetMailItems()
        {
            return this.mailItems;
        }
        void SetMailItems(IEnumerable<PageCatalog> value)
        {
            this.mailItems = value;
        }

        /// <summary>
        /// Groups mails by message class on the first call and returns that same dictionary on
        /// later calls, so mail items set afterwards are not reflected. Example: classes A, B, A
        /// give two keys, with A holding two mails in their enumeration order.
        /// </summary>
        Dictionary<string, List<PageCatalog>> BuildMailIndex()
        {
            if (this.mailsByKey == null)
            {
                this.mailsByKey = new Dictionary<string, List<PageCatalog>>();
                string messageClass;
                foreach (PageCatalog mail in this.GetMailItems())
                {
                    messageClass = mail.GetMessageClass();
                    if (!this.mailsByKey.ContainsKey(messageClass))
                    {
                        this.mailsByKey.Add(messageClass, new List<PageCatalog>());
                    }
                    this.mailsByKey[messageClass].Add(mail);
                }
            }

            return this.mailsByKey;
        }

        void LoadProperties()
        {
            // Properties are applied before the tables are read. A null table from ReadNodeData
            // means the folder has no such table, and its empty default list is kept.
            IndexRecord[] properties = this.GetStore().GetNodeReader().ReadIndexRecords(this.folderNodeId);
            this.ApplyProperties(properties);
            NodeData table = this.GetStore().GetNodeReader().ReadNodeData(ByteHelper.GetHierarchyTableId(this.folderNodeId));
            if (table != null)
            {
                this.LoadSubFolders(table);
            }
            table = this.GetStore().GetNodeReader().ReadNodeData(ByteHelper.GetContentsTableId(this.folderNodeId));
            if (table != null)
            {
                this.LoadMails(table);
            }
        }

        /// <summary>
        /// Kinds not listed in the switch are ignored, and a later record of the same kind
        /// overwrites an earlier one.
        /// </summary>
        void ApplyProperties(IEnumerable<IndexRecord> properties)
        {
            foreach (IndexRecord item in properties)
            {
                ushort propertyId = item.GetKind();
                switch (propertyId)
                {
                    /* 12289 == 0x3001 해당 메일 폴더의 이름으로 표시되는 값
                    * 12292 == 0x3004 해당 메일 폴더에 대한 설명
                    * 13826 == 0x3602 해당 메일 폴더가 가지고 있는 Mail(Content)의 수
                    * 13827 == 0x3603 해당 메일 폴더가 가지고 있는 Mail(Content)중에 읽지 않은 Mail(Content)의 수
                    * 13834 == 0x360A 해당 메일 폴더가 서브 폴더를 가지고 있는지 여부
                    * 13843 == 0x3613 해당 메일 폴더의 Class명
                    * */
                    case 12289:
                        {
                            // For string properties the record value is a reference passed to
                            // ReadBlock together with the folder node id; zero means no value, so
                            // the name stays null.
                            if (item.GetDataValue() > 0)
                            {
                                this.SetDisplayName(ByteHelper.ReadString(this.GetStore(), this.GetStore().GetBlockReader().ReadBlock(this.folderNodeId, item.GetDataValue())));
                            }
                        }
                        break;
                    case 12292:
                        {
                            if (item.GetDataValue() > 0)
                            {
                                this.SetCommentText(ByteHelper.ReadString(this.GetStore(), this.GetStore().GetBlockReader().ReadBlock(this.folderNodeId, item.GetDataValue())));
                            }
                        }
                        break;
                    case 13826:
                        {
                            this.SetItemCount(item.GetDataValue());
                        }
                        break;
                    case 13827:
                        {
                            this.SetUnreadItemCount(item.GetDataValue());
                        }
                        break;
                    case 13834:
                        {
                            // Any nonzero value counts as true, for example 1 or 5 give true and 0
                            // gives false.
                            this.SetHasChildren(System.Convert.ToBoolean(item.GetDataValue()));
                        }
                        break;
                    case 13843:
                        {
                            if (item.GetDataValue() > 0)
                            {
                                this.SetContainerClassName(ByteHelper.ReadString(this.GetStore(), this.GetStore().GetBlockReader().ReadBlock(this.folderNodeId, item.GetDataValue())));
                            }
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// The heap reader is built on the contents table id, the same id that produced the table
        /// node, so cell values resolve within that table.
        /// </summary>
        void LoadMails(NodeData table)
        {
            ulong nid = ByteHelper.GetContentsTableId(this.folderNodeId);
            PstValueReader heap = new PstValueReader(nid, this.GetStore());
            this.SetMailItems(PstValueReader.Enumerate<PageCatalog>(table, heap, this.ReadMail));
        }

        void LoadSubFolders(NodeData table)
        {
            ulong nid = ByteHelper.GetHierarchyTableId(this.folderNodeId);
            PstValueReader heap = new PstValueReader(nid, this.GetStore());
            this.SetChildFolders(PstValueReader.Enumerate<Folder>(table, heap, this.ReadSubFolder));
        }

        /// <summary>
        /// Finds the column whose property id is 0x67F2 and reads that cell of the row as the mail
        /// node id; returns null when the table has no such column.
        /// </summary>
        PageCatalog ReadMail(NodeData table, PageRecord row, byte[] cellExistence, PstValueReader heap)
        {
            PageCatalog mail = null;
            foreach (BranchEntry cell in table.GetPrimary().GetBranches())
            {
                if (ByteHelper.GetPropertyId(cell.GetKey()) == 26610) //=0x67F2
                {
                    uint mailNID = PstValueReader.ReadIfMatch<uint>(row.GetPayload(), cell, cellExistence, heap.ReadUInt32);
                    mail = new PageCatalog(mailNID, this.GetStore());
                    break;
                }
            }
            return mail;
        }

        /// <summary>
        /// Same lookup as ReadMail, but the id builds a child Folder, whose constructor immediately
        /// loads that folder's own properties and tables.
        /// </summary>
        Folder ReadSubFolder(NodeData table, PageRecord row, byte[] cellExistence, PstValueReader heap)
        {
            Folder folder = null;
            foreach (BranchEntry cell in table.GetPrimary().GetBranches())
            {
                if (ByteHelper.GetPropertyId(cell.GetKey()) == 26610) //=0x67F2
                {
                    uint folderNID = PstValueReader.ReadIfMatch<uint>(row.GetPayload(), cell, cellExistence, heap.ReadUInt32);
                    folder = new Folder(folderNID, this.GetStore());
                    break;
                }
            }
            return folder;
        }
    }
}
