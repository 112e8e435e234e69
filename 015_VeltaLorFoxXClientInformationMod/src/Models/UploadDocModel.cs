/*
 * Holds one uploaded client document and wraps a list of them in a binding list that a grid can
 * edit row by row. DocTypeList fetches the document type and status lookups and caches them; the
 * parameterless model constructor uses those lookups to pick defaults for a new row.
 * UploadDocumentEditable adds snapshot and rollback through IEditableObject.
 * UploadDocumentBindingListComplete creates new rows already in edit mode and remembers the
 * pending new row. It also keeps each row's doc_containingList back-reference in step with
 * membership, and raises ListChanged unless a batch initialization is open. Cancelling a pending
 * new row removes it from the list, while committing it reports ItemChanged.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.LookUp;
using VeltaLor.FoxX.TradingModelInfrastructure.Models.Portofolio;
using System.ComponentModel;
using VeltaLor.Infrastructure;
using VeltaLor.FoxX.TradingLookupsInfrastructure.Services;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using System.Linq;

namespace VeltaLor.FoxX.ClientInformationModule.Models
{
    /// <summary>
    /// Its fields are protected so that UploadDocumentEditable can snapshot them directly, without
    /// going through the setter checks.
    /// </summary>
    public class UploadDocModel
    {  
        protected DocTypeList types;      
        protected string doc_documentid;
        protected string doc_documentserial;
        protected DocumentTypesDomainLookup doc_documenttype;
        protected string doc_description;
        protected int doc_expirynotifyperiod;
        protected string doc_status;
        protected DateTime doc_expirydate;
        protected string doc_uploadedDate;
        protected string doc_documentfile;
        protected string doc_documentfileType;
        protected bool doc_documentreadonly;
        /// <summary>
        /// Set to true by BeginEdit and to false by EndEdit and CancelEdit; while it is true,
        /// DocDescryption rejects an empty value.
        /// </summary>
        public bool EditeORCancel;
        /// <summary>
        /// Back-reference to the list that holds this document, set and cleared by
        /// UploadDocumentBindingListComplete; it is null while the document is in no list.
        /// </summary>
        internal IList doc_containingList;
        /// <summary>
        /// Defaults for a new row: expiry now, notify period 1, and the status lookup item whose
        /// LowValue is "A", shown by its English or Arabic short name depending on localization.
        /// The type is the first type lookup entry, and DocumentID comes from its ID. Both lookups
        /// must be loaded and must hold such items, or the dereferences here throw.
        /// </summary>
        public UploadDocModel()
        {
            doc_description = string.Empty;
            doc_expirydate = System.DateTime.Now;
            // The uploaded date is kept as today's date formatted as a string in the current
            // culture.
            doc_uploadedDate = System.DateTime.Now.Date.ToString();
            doc_expirynotifyperiod = 1;
            types = new DocTypeList();
            doc_status = InfrastructureFacade.Instance.Localization.IsEnglish ? types.DocumentStatusDomainList.Where(item=>item.LowValue.Equals("A")).FirstOrDefault().EnglishShortName: types.DocumentStatusDomainList.Where(item => item.LowValue.Equals("A")).FirstOrDefault().ArabicShortName;
            doc_documenttype = types.DocumentTypesDomainList.FirstOrDefault();
            doc_documentid = doc_documenttype.ID;
            doc_description = "";
        }
        /// <summary>
        /// Values are stored straight into the fields, so the setter rules do not run; a past
        /// expiry date or a period below 1 can be loaded this way.
        /// </summary>
        public UploadDocModel( string docID,
                               string docSerial,
                               DocumentTypesDomainLookup documentType,
                               string docDescryption,
                               int expiryNotifyPeriod,
                               string status,
                               string uploadedDate,
                               DateTime expiryDate, bool readOnly)
        {

            doc_description = string.Empty;
            doc_expirydate = System.DateTime.Now;
            doc_uploadedDate = System.DateTime.Now.Date.ToString();
            doc_documentid = docID;
            doc_documentserial = docSerial;
            doc_description = docDescryption;
            doc_expirynotifyperiod = expiryNotifyPeriod;
            doc_status = status;
            doc_expirydate = expiryDate;
            doc_uploadedDate = uploadedDate;
            doc_documenttype = documentType;
            doc_documentreadonly = readOnly;
        }
        public string DocumentID
        {
            get
            {
                return doc_documentid;
            }
            set
            {
                doc_documentid = value;
            }
        }
        public string DocumentSerial
        {
            get
            {
                return doc_documentserial;
            }
            set
            {
                doc_documentserial = value;
            }
        }
        public DocumentTypesDomainLookup DocumentType
        {
            get
            {
                return doc_documenttype;
            }
            set
            {
                doc_documenttype = value;
                // Keeps DocumentID equal to the type's ID; the value must not be null.
                doc_documentid = value.ID;
            }
        }
        public string DocDescryption
        {
            get
            {
                return doc_description;
            }
            set
            {
                // An empty description is refused only while an edit is open, so setting it
                // outside an edit succeeds.
                if (string.IsNullOrEmpty(value)&&EditeORCancel)
                    throw new ArgumentOutOfRangeException("Descryption can not be null");
                doc_description = value;
            }
        }
        public int ExpiryNotifyPeriod
        {
            get
            {
                return doc_expirynotifyperiod;
            }
            set
            {
                // The period must be at least 1: 0 throws and 1 is accepted.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Expiry Notified Period can't be 0 or negative");
                doc_expirynotifyperiod = value;
            }
        }
        public string Status
        {
            get
            {
                return doc_status;
            }
            set
            {
                doc_status = value;
            }
        }
        public string  UploadedDate
        {
            get
            {
                return doc_uploadedDate;
            }
            set
            {
                doc_uploadedDate = value;
            }
        }
        public DateTime ExpiryDate
        {
            get
            {
                return doc_expirydate;
            }
            set
            {
                // Only the date parts are compared, so any time today is accepted, while yesterday
                // throws.
                if (value.Date < DateTime.Now.Date)
                    throw new ArgumentOutOfRangeException("Expiry Notified Period can't be 0 or negative");
                doc_expirydate = value;
            }
        }
        public string DocumentFile
        {
            get
            {
                return doc_documentfile;
            }
            set
            {
                doc_documentfile = value;
            }
        }
        public string DocumentFileType
        {
            get
            {
                return doc_documentfileType;
            }
            set
            {
                doc_documentfileType = value;
            }
        }
        /// <summary>
        /// Per-row button with no backing field; BeginEdit does not snapshot it.
        /// </summary>
        public Button Operations
        {
            get;
            set;
        }
        public bool ReadOnly
        {
            get
            {
                return doc_documentreadonly;
            }
            set
            {
                doc_documentreadonly = value;
            }
        }


        /// <summary>
        /// No-op in the model; UploadDocumentEditable overrides it to forward the event to the
        /// containing list.
        /// </summary>
        protected internal virtual void InvokeListChanged(ListChangedEventArgs e)
        {

        }
    }
    /// <summary>
    /// Resolves the lookups service from the shared container once. Each instance then caches its
    /// own lookup lists the first time they are read.
    /// </summary>
    public class DocTypeList
    {
     
        private ILookupsService _lookupsService;
        private List<DocumentTypesDomainLookup> _documentTypesDomainList;
        private List<DocumentStatusDomainLookup> _documentStatusDomainList;

        public DocTypeList()
        {
            _lookupsService = InfrastructureFacade.Instance.Container.Resolve<ILookupsService>();
        }
        public List<DocumentTypesDomainLookup> DocumentTypesDomainList
        {
            // When the fetch returns null, the field stays null, so the next read tries the
            // service again.
            get { return _documentTypesDomainList ?? (_documentTypesDomainList = GetDocumnetTypeDomainLookups()); }
        }
        public List<DocumentTypesDomainLookup> GetDocumnetTypeDomainLookups()
        {
            if (_lookupsService.GetLookup<DocumentTypesDomainLookup>("") == null)
                return null;

            // Each lookup item is cast to DocumentTypesDomainLookup; an item of any other type
            // throws InvalidCastException.
            return Array.ConvertAll(_lookupsService.GetLookup<DocumentTypesDomainLookup>("").ToArray(), item => (DocumentTypesDomainLookup)item).ToList();
        }
        public List<DocumentStatusDomainLookup> DocumentStatusDomainList
        {
            get { return _documentStatusDomainList ?? (_documentStatusDomainList = GetDocumnetStatusDomainLookups()); }

        }
        public List<DocumentStatusDomainLookup> GetDocumnetStatusDomainLookups()
        {
            if (_lookupsService.GetLookup<DocumentStatusDomainLookup>("") == null)
                return null;

            // Each item is cast to DocumentStatusDomainLookup in the same way.
            return Array.ConvertAll(_lookupsService.GetLookup<DocumentStatusDomainLookup>("").ToArray(), item => (DocumentStatusDomainLookup)item).ToList();
        }

    }
    /// <summary>
    /// Binding list for the documents grid, built on CollectionBase. Sorting and searching are not
    /// supported, ITypedList fixes the grid columns, and ISupportInitialize silences notifications
    /// during batch loads.
    /// </summary>
    public class UploadDocumentBindingListComplete : CollectionBase, IBindingList, ITypedList, ISupportInitialize
        {
        #region const
        /// <summary>
        /// Nesting depth of BeginInit calls; notifications are held back while it is above 0.
        /// </summary>
        private int m_initCounter;
        /// <summary>
        /// Row created by AddNew and not yet committed; CancelEdit uses it to choose between
        /// removing the row and reporting a change.
        /// </summary>
        private UploadDocumentEditable doc_lastAddedDocument;

        #endregion
        #region Constructor

        public UploadDocumentBindingListComplete()
            : base()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Strong-typed Add method
        /// </summary>
        /// <param name="Document"></param>
        public void Add(UploadDocumentEditable Document)
        {
            // Going through List makes CollectionBase run OnValidate, OnInsert and
            // OnInsertComplete.
            this.List.Add(Document);
        }

        /// <summary>
        /// Copies the items of <see cref="CollectionBase.InnerList">InnerList</see> into an
        /// UploadDocumentEditable array
        /// </summary>
        /// <returns></returns>
        public UploadDocumentEditable[] Display()
        {
            return (UploadDocumentEditable[])this.InnerList.ToArray(typeof(UploadDocumentEditable));

        }

        /// <summary>
        /// Typed accessor
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UploadDocumentEditable this[int index]
        {
            // The cast always holds because OnValidate lets only UploadDocumentEditable in; the
            // setter goes through OnSetComplete.
            get { return (UploadDocumentEditable)(List[index]); }
            set { this.List[index] = value; }
        }

        #endregion
        #region Protected methods

        /// <summary>
        /// Is called when a value is inserted into the List object.
        /// </summary>
        /// <param name="value">The value that will be inserted.</param>
        protected override void OnValidate(object value)
        {
            base.OnValidate(value);
            // This check is what keeps the casts in the other hooks valid.
            if (!(value is UploadDocumentEditable))
            {
                throw new ArgumentException("Only UploadDocumentEditable objects can be added to the collection");
            }
        }

        /// <summary>
        /// Creates a new document, puts it into edit mode and adds it to the list.
        /// </summary>
        /// <returns></returns>
        public object AddNew()
        {
            // BeginEdit runs before Add so that the snapshot exists first. Add fires OnInsert
            // while the field still points at the previous pending row, which commits that row.
            // Only after that does this document become the pending row.
            UploadDocumentEditable doc = new UploadDocumentEditable();
            doc.BeginEdit();
            this.Add(doc);
            doc_lastAddedDocument = doc;
            return doc;
        }

        /// <summary>
        /// Returns true to indicate AddNew is available
        /// </summary>
        public bool AllowNew
        {
            get { return true; }
        }

        /// <summary>
        /// Returns true to inidicate "Remove" is available
        /// </summary>
        public bool AllowRemove
        {
            get { return true; }
        }

        /// <summary>
        ///  Returns true to inidicate the document can be edited.
        /// </summary>
        public bool AllowEdit
        {
            get { return true; }
        }

        /// <summary>
        /// Returns false to describe that sorting is not supported
        /// </summary>
        public bool SupportsSorting
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false to describe that searching is not supported
        /// </summary>
        public bool SupportsSearching
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true to describe that changes raise the ListChanged event
        /// to allow data-bound controls to sync to this class's values.
        /// </summary>
        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        /// <summary>
        /// Sorting, searching and indexes are not supported; SupportsSorting and SupportsSearching
        /// report false, and each of these members throws NotSupportedException.
        /// </summary>
        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sorts the list based on a <see cref="PropertyDescriptor" /> and a
        /// <see cref="System.ComponentModel.ListSortDirection" />.
        /// </summary>
        /// <param name="property">The PropertyDescriptor to sort by.</param>
        /// <param name="direction">The direction to sort.</param>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the index of the row that has the given <see cref="PropertyDescriptor" />.
        /// </summary>
        /// <param name="property">The PropertyDescriptor to search on.</param>
        /// <param name="key">The value of the property parameter to search for.</param>
        /// <returns>The index of the row that has the given PropertyDescriptor.</returns>
        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes any sort applied with ApplySort if sorting is implemented.
        /// </summary>
        public void RemoveSort()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the item's index.
        /// </summary>
        /// <param name="property">
        /// The PropertyDescriptor specifying the item's index.
        /// </param>
        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The PropertyDescriptor that is being used for sorting.
        /// </summary>
        public PropertyDescriptor SortProperty
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets a value indicating whether the list is sorted.
        /// </summary>
        public bool IsSorted
        {
            // Throws instead of returning false, like the other sort members.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The ListSortDirection that is being applied.
        /// </summary>
        public ListSortDirection SortDirection
        {
            get { throw new NotSupportedException(); }
        }

        #endregion


        #region Events

        public event ListChangedEventHandler ListChanged;

        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            if (ListChanged != null)
                ListChanged(this, e);
        }

        /// <summary>
        /// Detaches the removed document from this list and raises ItemDeleted.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnRemoveComplete(int index, object value)
        {
            ((UploadDocumentEditable)(value)).doc_containingList = null;
            // Clearing the back-reference stops the removed row from forwarding events.
            // ItemDeleted carries the index the row had.
            InvokeOnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        /// <summary>
        /// Before any insert, including AddNew's own, the pending new row is committed and
        /// forgotten.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            if (doc_lastAddedDocument != null)
            {
                doc_lastAddedDocument.EndEdit();
                doc_lastAddedDocument = null;
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((UploadDocumentEditable)(value)).doc_containingList = this;
            InvokeOnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }
        protected override void OnClearComplete()
        {
            InvokeOnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1, -1));
        }
        protected override void OnClear()
        {
            // Runs before the items are removed, detaching every row; OnClearComplete then raises
            // Reset.
            foreach (UploadDocumentEditable doc in this)
            {
                doc.doc_containingList = null;
            }
        }
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            // Assigning the same reference again changes nothing, so no detach and no event.
            if (oldValue == newValue)
                return;

            ((UploadDocumentEditable)(oldValue)).doc_containingList = null;
            ((UploadDocumentEditable)(newValue)).doc_containingList = this;

            InvokeOnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }




        #endregion
        /// <summary>
        /// The parameter is ignored and the same twelve columns are always returned in this order.
        /// The names are looked up as strings, so they must match the UploadDocumentEditable
        /// property names.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] properties)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(UploadDocumentEditable));

            PropertyDescriptorCollection propertyDescriptorCollection = new PropertyDescriptorCollection(null);
            propertyDescriptorCollection.Add(pdc["DocumentID"]);
            propertyDescriptorCollection.Add(pdc["DocumentSerial"]);
            propertyDescriptorCollection.Add(pdc["DocumentType"]);
            propertyDescriptorCollection.Add(pdc["DocDescryption"]);
            propertyDescriptorCollection.Add(pdc["ExpiryNotifyPeriod"]);
            propertyDescriptorCollection.Add(pdc["Status"]);
            propertyDescriptorCollection.Add(pdc["UploadedDate"]);
            propertyDescriptorCollection.Add(pdc["ExpiryDate"]);
            propertyDescriptorCollection.Add(pdc["DocumentFile"]);
            propertyDescriptorCollection.Add(pdc["DocumentFileType"]);
            propertyDescriptorCollection.Add(pdc["Operations"]);
            propertyDescriptorCollection.Add(pdc["ReadOnly"]);

            return propertyDescriptorCollection;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return this.GetType().Name;
        }
        public bool InBatchInitialization
        {
            get { return m_initCounter > 0; }
        }

        public void BeginInit()
        {
            m_initCounter += 1;
        }

        /// <summary>
        /// Only the outermost EndInit raises Reset. For example, two BeginInit calls and one
        /// EndInit leave the counter at 1; the second EndInit brings it to 0 and raises Reset.
        /// Calls made at 0 are ignored.
        /// </summary>
        public void EndInit()
        {
            if (m_initCounter > 0)
            {
                m_initCounter -= 1;
                if (m_initCounter == 0)
                    OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1, -1));
            }
        }
        #region internal

        /// <summary>
        /// Read and cleared by UploadDocumentEditable when a pending row is committed or cancelled.
        /// </summary>
        internal UploadDocumentEditable LastAddedDocument
        {
            get { return doc_lastAddedDocument; }
            set { doc_lastAddedDocument = value; }
        }
        /// <summary>
        /// All list notifications except EndInit's Reset go through here, so they are dropped
        /// during a batch.
        /// </summary>
        internal void InvokeOnListChanged(ListChangedEventArgs e)
        {
            if (!InBatchInitialization)
                OnListChanged(e);
        }

        #endregion
    }
    /// <summary>
    /// Adds edit snapshots to the model; the list relies on it to commit or cancel rows.
    /// </summary>
    public class UploadDocumentEditable : UploadDocModel, IEditableObject
    {
        #region Fields

        private bool m_isBeingEdited;
        /// <summary>
        /// Slots 0 to 9 match the ten fields captured in BeginEdit; ReadOnly and Operations are not
        /// captured.
        /// </summary>
        private object[] m_oldValues = new object[10];

        #endregion
        #region Constructors
        public UploadDocumentEditable()
        {

        }
        public UploadDocumentEditable( string docID,
                                string docSerial,
                                DocumentTypesDomainLookup documentType,
                                string docDescryption,
                                int expiryNotifyPeriod,
                                string status,
                                string uploadedDate,
                                DateTime expiryDate,
                                bool readOnly)
            : base(docID, docSerial,documentType, docDescryption, expiryNotifyPeriod, status,uploadedDate,expiryDate, readOnly)
        {

        }

        #endregion

        #region IEditableObject implementation

        public void BeginEdit()
        {
            EditeORCancel = true;
            // A repeated BeginEdit keeps the first snapshot and only sets EditeORCancel again.
            if (!m_isBeingEdited)
            {
                m_isBeingEdited = true;
                m_oldValues[0] = base.doc_documentid;
                m_oldValues[1] = base.doc_documentserial;
                m_oldValues[2] = base.doc_documenttype;
                m_oldValues[3] = base.doc_description;
                m_oldValues[4] = base.doc_expirynotifyperiod;
                m_oldValues[5] = base.doc_status;
                m_oldValues[6] = base.doc_expirydate;
                m_oldValues[7] = base.doc_uploadedDate;
                m_oldValues[8] = base.doc_documentfile;
                m_oldValues[9] = base.doc_documentfileType;

            }
        }
        public void CancelEdit()
        {
            // Cleared before restoring so that an empty original description can be written back
            // without throwing.
            EditeORCancel = false;
            if (m_isBeingEdited)
            {
                // Restoring goes through the public setters, except the period and expiry date,
                // which are written to their fields so that any stored value restores.
                // DocumentType is restored after DocumentID, and its setter makes DocumentID equal
                // to the type's ID.
                base.DocumentID = (string)m_oldValues[0];
                base.DocumentSerial = (string)m_oldValues[1];
                base.DocumentType = (DocumentTypesDomainLookup)m_oldValues[2];
                base.DocDescryption = (string)m_oldValues[3];
                base.doc_expirynotifyperiod = (int)m_oldValues[4];
                base.Status = (string)m_oldValues[5];
                base.doc_expirydate = (DateTime)m_oldValues[6];
                base.UploadedDate =(string)m_oldValues[7];
                base.DocumentFile = (string)m_oldValues[8];
                base.DocumentFileType = (string)m_oldValues[9];
                // Reset before notifying, because InvokeListChanged drops events while an edit is
                // open.
                m_isBeingEdited = false;

                if (base.doc_containingList != null)
                {
                    // A pending new row is removed from the list, which raises ItemDeleted; an
                    // existing row reports ItemChanged at its index instead.
                    if (((UploadDocumentBindingListComplete)(base.doc_containingList)).LastAddedDocument == this)
                        base.doc_containingList.Remove(this);
                    else
                        InvokeListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, base.doc_containingList.IndexOf(this)));
                }
            }

        }
        public void EndEdit()
        {
            try
            {
                EditeORCancel = false;
                if (m_isBeingEdited)
                {
                    Array.Clear(m_oldValues, 0, m_oldValues.Length);

                    m_isBeingEdited = false;

                    // Only the pending new row reports ItemChanged here and is cleared as pending;
                    // committing an existing row raises no event.
                    if (base.doc_containingList != null && ((UploadDocumentBindingListComplete)(base.doc_containingList)).LastAddedDocument == this)
                    {
                        InvokeListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, base.doc_containingList.IndexOf(this)));
                        ((UploadDocumentBindingListComplete)(base.doc_containingList)).LastAddedDocument = null;
                    }
                }
            }
            catch (Exception x)
            {
                // Exceptions go to the shared handler rather than up to the grid.
                InfrastructureFacade.Instance.HandleException(x);
            }

        }

        #endregion
        #region Events
        protected internal override void InvokeListChanged(ListChangedEventArgs e)
        {
            // Events are dropped while an edit is open or while the row is in no list.
            if (!m_isBeingEdited && base.doc_containingList != null)
                ((UploadDocumentBindingListComplete)(base.doc_containingList)).InvokeOnListChanged(e);
        }

        #endregion
    }
}
