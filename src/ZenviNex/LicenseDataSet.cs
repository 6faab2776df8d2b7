/*
 * Holds licence records and the named features attached to each in an ADO.NET DataSet with two
 * typed tables, License and Feature, linked by a nested LicenseFeatures relation whose foreign key
 * cascades deletes and key changes from a licence to its features. The fixed schema is built by
 * InitClass. Every path that can replace tables or columns (runtime deserialization, XML reading,
 * cloning, removal from Tables or Relations) ends in RefreshVars, so the cached table, column and
 * relation fields point at live objects. Typed rows come from each table's NewRowFromBuilder, and
 * their properties read and write through column fields cached on the owning table. Row events are
 * raised by the base table and then passed to typed handler lists that callers attach with the
 * Add...Handler methods.
 */
namespace ZenviNex {
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("LicenseDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class LicenseDataSet : global::System.Data.DataSet {
        
        /// <summary>
        /// Cached reference to the License table in base.Tables. InitClass sets it and InitVars
        /// re-reads it by name. It is null when no table named License is present, for example
        /// after that table is removed.
        /// </summary>
        private LicenseDataTable tableLicense;
        
        /// <summary>
        /// Cached reference to the Feature table, kept in step with base.Tables in the same way as
        /// tableLicense.
        /// </summary>
        private FeatureDataTable tableFeature;

        /// <summary>
        /// The relation from License.Id to Feature.LicenseId. InitVars looks it up by name, so it
        /// becomes null once no relation called LicenseFeatures remains in Relations.
        /// </summary>
        private global::System.Data.DataRelation relationLicenseFeatures;

        /// <summary>
        /// Backing field for the SchemaSerializationMode override. It starts as IncludeSchema, and
        /// the serialization paths below test that value to decide whether a schema is rebuilt from
        /// the incoming data or read straight into this instance.
        /// </summary>
        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        /// <summary>
        /// Names of the License columns that identify a licence.
        /// </summary>
        public static class LicenseColumns {
            /// <summary>
            /// Names of the License table's two primary-key columns, in key order. The strings
            /// equal the literal names that InitClass and InitLicenseColumns give those columns, so
            /// they must change together.
            /// </summary>
            public const string ProductName = "ProductName";
            public const string ProductVersion = "ProductVersion";
        }

        #region Constructor
        /// <summary>
        /// Builds an empty set with the fixed schema. InitClass runs between BeginInit and EndInit,
        /// so the constraint and relation setup completes as one initialization. The SchemaChanged
        /// handler is attached only afterwards, so the initial table and relation adds never reach
        /// it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public LicenseDataSet() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        #endregion
        /// <summary>
        /// Restores a set from runtime serialization. The base call passes false, so the base class
        /// does not build the schema itself and this constructor decides how to rebuild it. A
        /// binary payload already carries typed tables, so only the fields are bound. Otherwise the
        /// schema is rebuilt from the XmlSchema string, rows are loaded by GetSerializationData,
        /// and the removal handler is attached last.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected LicenseDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            // Binary form: the tables were recreated by their own deserialization constructors,
            // which already bound their column fields. InitVars(false) therefore only picks up the
            // table and relation references, and the handler is attached before returning early.
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            // The XML form stores the schema text under the XmlSchema key. Both branches below
            // read it.
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            // With IncludeSchema, the schema is first read into a plain DataSet so each known
            // table can be replaced by its typed class before its columns are merged in.
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                // DTD processing is prohibited and no resolver is set, so parsing the schema text
                // throws on a DTD and does not fetch external documents.
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)) { DtdProcessing = global::System.Xml.DtdProcessing.Prohibit, XmlResolver = null });
                // Only tables that are present in the incoming schema are wrapped. The copy
                // constructor takes the name and settings but no columns; the Merge below supplies
                // those.
                if ((ds.Tables["License"] != null)) {
                    base.Tables.Add(new LicenseDataTable(ds.Tables["License"]));
                }
                if ((ds.Tables["Feature"] != null)) {
                    base.Tables.Add(new FeatureDataTable(ds.Tables["Feature"]));
                }
                // The set-level name, prefix, namespace, locale, case rule and constraint switch
                // from the incoming schema replace the values this instance would otherwise have.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge with MissingSchemaAction.Add copies the columns, constraints and relations
                // of the plain set into the typed tables added above. The preserveChanges argument
                // is false, so incoming values are not held back in favour of current ones.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // RefreshVars binds the table fields, and each table's column fields, to the
                // merged columns. Until it runs, the typed row properties would find null columns.
                this.RefreshVars();
            }
            else {
                // Without IncludeSchema, the schema string is read straight into this instance,
                // with the same reader settings as the other branch.
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)) { DtdProcessing = global::System.Xml.DtdProcessing.Prohibit, XmlResolver = null });
            }
            // Rows are loaded only after the schema is in place, because they need their columns
            // to exist.
            this.GetSerializationData(info, context);
            // The handler is attached after loading, so it reacts only to later removals from
            // Tables or Relations.
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        /// <summary>
        /// Typed access to the License table. It returns the cached field, so it reflects the set
        /// as of the last InitVars and is null if the table has been removed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LicenseDataTable License {
            get {
                return this.tableLicense;
            }
        }

        /// <summary>
        /// Typed access to the Feature table, with the same caching rule as the License property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FeatureDataTable Feature {
            get {
                return this.tableFeature;
            }
        }

        /// <summary>
        /// Overridden so the mode lives in this class's own field. Clone copies it explicitly for
        /// that reason, and the serialization paths read it to choose their branch.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        /// <summary>
        /// Hidden from designer serialization. It returns the same collection object as the base
        /// property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        /// <summary>
        /// Hidden from designer serialization. It returns the same collection object as the base
        /// property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        /// <summary>
        /// Called by the base DataSet when it has to build the typed schema itself. It rebuilds the
        /// same tables, constraint and relation as the public constructor, but attaches no
        /// SchemaChanged handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// The base Clone copies the schema into a new instance of this class. RefreshVars then
        /// points the clone's fields at its own tables, columns and relation instead of leaving
        /// them stale or null. The mode is copied by hand because it sits in a private field the
        /// base class does not know about.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Data.DataSet Clone() {
            LicenseDataSet cln = ((LicenseDataSet)(base.Clone()));
            cln.RefreshVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        /// <summary>
        /// Returning false keeps the Tables collection from being written out as content; the
        /// tables are recreated by InitClass instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        /// <summary>
        /// Returning false keeps the Relations collection from being written out; InitClass
        /// recreates the LicenseFeatures relation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        /// <summary>
        /// Loads the set from an XmlReader during XML serialization. With IncludeSchema the current
        /// content is discarded, the reader's schema and data go into a plain DataSet, known tables
        /// are replaced by typed ones, and Merge brings over columns and rows. Otherwise the data
        /// is read into the existing schema. Both branches end with RefreshVars.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                // Reset removes the current tables and relations, and its table removals fire
                // SchemaChanged. This keeps the typed tables added next from clashing with
                // existing tables named License or Feature.
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                // ReadXml on the plain set reads the inline schema and the rows from the same
                // reader.
                ds.ReadXml(reader);
                if ((ds.Tables["License"] != null)) {
                    base.Tables.Add(new LicenseDataTable(ds.Tables["License"]));
                }
                if ((ds.Tables["Feature"] != null)) {
                    base.Tables.Add(new FeatureDataTable(ds.Tables["Feature"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Unlike the deserialization constructor, Merge here also carries the rows,
                // because ds already holds the data read above.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.RefreshVars();
            }
            else {
                // The current typed schema is kept and ReadXml adds the data to it. RefreshVars
                // then rebinds the fields in case reading altered the tables.
                this.ReadXml(reader);
                this.RefreshVars();
            }
        }

        /// <summary>
        /// Returns the set's own XSD as an XmlSchema object by writing it into memory and parsing
        /// it back. The writer is given no encoding, so it writes UTF-8. The stream is rewound to 0
        /// before parsing; otherwise the reader would start at the end and find nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        /// <summary>
        /// Rebinds every cached field, including each table's column fields. It is called after any
        /// step that can replace tables or columns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal void RefreshVars() {
            this.InitVars(true);
        }
        
        /// <summary>
        /// Re-reads the table and relation references by name. When initTable is true, it also
        /// rebinds each table's column fields; false is used when the tables bound their own
        /// columns during deserialization. A missing table or relation leaves its field null. A
        /// table named License or Feature that is not of the typed class makes the cast throw
        /// InvalidCastException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal void InitVars(bool initTable) {
            this.tableLicense = ((LicenseDataTable)(base.Tables["License"]));
            if ((initTable == true)) {
                // The null check covers a set whose table has been removed, or whose loaded schema
                // did not contain it.
                if ((this.tableLicense != null)) {
                    this.tableLicense.InitLicenseColumns();
                }
            }
            this.tableFeature = ((FeatureDataTable)(base.Tables["Feature"]));
            if ((initTable == true)) {
                if ((this.tableFeature != null)) {
                    this.tableFeature.InitFeatureColumns();
                }
            }
            this.relationLicenseFeatures = this.Relations["LicenseFeatures"];
        }
        
        /// <summary>
        /// Builds the fixed schema: the set's identity, both tables, the foreign key and the nested
        /// relation. The tables are added to Tables first, so both key columns belong to this set
        /// when the constraint and relation are created over them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void InitClass() {
            this.DataSetName = "LicenseDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/LicenseDataSet.xsd";
            // With EnforceConstraints true, the unique and foreign-key constraints are checked as
            // rows are added or changed.
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableLicense = new LicenseDataTable();
            base.Tables.Add(this.tableLicense);
            this.tableFeature = new FeatureDataTable();
            base.Tables.Add(this.tableFeature);
            global::System.Data.ForeignKeyConstraint fkc;
            // The foreign key ties each Feature.LicenseId to a License.Id. It is added to the
            // child table's Constraints here, and the relation below is created with
            // createConstraints false, so the rules set on this key are the ones in force.
            fkc = new global::System.Data.ForeignKeyConstraint("LicenseFeatures", new global::System.Data.DataColumn[] {
                        this.tableLicense.IdColumn()}, new global::System.Data.DataColumn[] {
                        this.tableFeature.LicenseIdColumn()});
            this.tableFeature.Constraints.Add(fkc);
            // AcceptRejectRule None: AcceptChanges or RejectChanges on a licence row is not passed
            // on to its feature rows.
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            // Cascade rules, for example: deleting the licence with Id 3 deletes every feature row
            // whose LicenseId is 3, and changing that Id from 3 to 7 rewrites those LicenseId
            // values to 7.
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationLicenseFeatures = new global::System.Data.DataRelation("LicenseFeatures", new global::System.Data.DataColumn[] {
                        this.tableLicense.IdColumn()}, new global::System.Data.DataColumn[] {
                        this.tableFeature.LicenseIdColumn()}, false);
            // Nested makes XML output write each licence's Feature elements inside its License
            // element rather than as siblings. The nested layout is also expected when XML is read
            // back.
            this.relationLicenseFeatures.Nested = true;
            this.Relations.Add(this.relationLicenseFeatures);
        }
        
        /// <summary>
        /// Follows the ShouldSerialize naming pattern that component-model serialization finds by
        /// reflection. Returning false keeps the License property from being persisted, since
        /// InitClass recreates the table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializeLicense() {
            return false;
        }
        
        /// <summary>
        /// Same rule for the Feature property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private bool ShouldSerializeFeature() {
            return false;
        }
        
        /// <summary>
        /// Keeps the cached fields from pointing at tables or relations that have left the set. Any
        /// removal from Tables or Relations triggers RefreshVars, which sets each field to null or
        /// to a remaining object with the same name. Additions do not refresh the fields, so code
        /// that adds a replacement table has to call RefreshVars itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.RefreshVars();
            }
        }

        #region Generated Code
        /// <summary>
        /// Schema provider that XmlSchemaProviderAttribute names for XML serialization. It returns
        /// a complex type that admits any element from the set's namespace. It also adds the set's
        /// full schema to xs unless a schema already registered for that namespace serializes to
        /// matching bytes, so repeated calls do not register it twice.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            // A new instance supplies the namespace and the schema text, so the result reflects
            // the schema built by InitClass rather than any caller's altered instance.
            LicenseDataSet ds = new LicenseDataSet();
            global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
            any1.Namespace = ds.Namespace;
            sequence.Items.Add(any1);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // Only schemas already registered under the same target namespace are candidates. If
            // there are none, the schema is added directly at the end.
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    // The new schema is serialized once into s1. Each candidate is serialized into
                    // s2, which SetLength(0) empties before every write.
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        // Streams of different lengths cannot match, so the byte loop runs only
                        // when the lengths are equal.
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            // Each pass reads one byte from each stream. The loop stops at the end
                            // of s1 or at the first pair that differs. For s1 = abc and s2 = axc,
                            // it reads a and a, then b and x, and stops at position 2, which is
                            // short of the length 3.
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            // Reaching the end of s1 counts as a match, so the type is returned
                            // without adding the schema again.
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    // The finally block closes both streams whether the search returns early, runs
                    // to the end or throws.
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            // No candidate matched, so the schema is registered in xs before the type is returned.
            xs.Add(dsSchema);
            return type;
        }
        #endregion
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Reflection.DefaultMember("Item")]
        public sealed class FeatureDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Column fields set by InitClass or InitFeatureColumns. The typed row properties read
            /// them on every access, so they must point at columns of this table instance.
            /// </summary>
            private global::System.Data.DataColumn columnLicenseId;

            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnValue;
            
            /// <summary>
            /// Typed handler lists for the four row events. Each is a multicast delegate rebuilt by
            /// the Add and Remove methods below, and it is null when no handler is attached.
            /// </summary>
            private FeatureRowChangeEventHandler FeatureRowChanging;
            
            private FeatureRowChangeEventHandler FeatureRowChanged;
            
            private FeatureRowChangeEventHandler FeatureRowDeleting;
            
            private FeatureRowChangeEventHandler FeatureRowDeleted;
            
            /// <summary>
            /// Creates an empty Feature table with its three columns. The name is set before
            /// InitClass runs, and the column setup runs inside BeginInit and EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FeatureDataTable() {
                this.TableName = "Feature";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Used while rebuilding a set from a plain DataSet. It copies only the source table's
            /// name and settings, with no columns or rows. CaseSensitive, Locale and Namespace are
            /// set only when the source's value differs from its set's, so values the source merely
            /// inherited stay inherited in the new set. The source must belong to a DataSet,
            /// because its DataSet property is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal FeatureDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their culture-name strings.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Restores the table from runtime serialization. The base constructor recreates the
            /// columns, and InitFeatureColumns then binds the fields to them by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected FeatureDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitFeatureColumns();
            }
            
            /// <summary>
            /// These column accessors are methods rather than properties. Each returns the cached
            /// column, which is null if no column of that name was bound.
            /// </summary>
            public global::System.Data.DataColumn LicenseIdColumn() {
                return this.columnLicenseId;
            }
            
            public global::System.Data.DataColumn NameColumn() {
                return this.columnName;
            }
            
            public global::System.Data.DataColumn ValueColumn() {
                return this.columnValue;
            }
            
            /// <summary>
            /// Number of entries in Rows. It includes rows marked Deleted that have not yet been
            /// accepted.
            /// </summary>
            public int Count() {
                return this.Rows.Count;
            }
            
            /// <summary>
            /// Returns the row at a zero-based position in Rows. An index outside 0 to Count() - 1
            /// throws IndexOutOfRangeException.
            /// </summary>
            public FeatureRow GetFeatureRow(int index) {
                return ((FeatureRow)(this.Rows[index]));
            }
            
            /// <summary>
            /// Synchronized locks on this table instance, so concurrent Add and Remove calls do not
            /// lose handlers while the delegate is rebuilt. Delegate.Combine with an empty list
            /// returns the new handler alone.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void AddRowChangingHandler(FeatureRowChangeEventHandler value) {
                this.FeatureRowChanging = (FeatureRowChangeEventHandler)Delegate.Combine(this.FeatureRowChanging, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void RemoveRowChangingHandler(FeatureRowChangeEventHandler value) {
                // Delegate.Remove drops the last occurrence of the handler. Removing a handler
                // that is not in the list leaves the list unchanged, and removing the only one
                // leaves null.
                this.FeatureRowChanging = (FeatureRowChangeEventHandler)Delegate.Remove(this.FeatureRowChanging, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void AddRowChangedHandler(FeatureRowChangeEventHandler value) {
                this.FeatureRowChanged = (FeatureRowChangeEventHandler)Delegate.Combine(this.FeatureRowChanged, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void RemoveRowChangedHandler(FeatureRowChangeEventHandler value) {
                this.FeatureRowChanged = (FeatureRowChangeEventHandler)Delegate.Remove(this.FeatureRowChanged, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void AddRowDeletingHandler(FeatureRowChangeEventHandler value) {
                this.FeatureRowDeleting = (FeatureRowChangeEventHandler)Delegate.Combine(this.FeatureRowDeleting, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void RemoveRowDeletingHandler(FeatureRowChangeEventHandler value) {
                this.FeatureRowDeleting = (FeatureRowChangeEventHandler)Delegate.Remove(this.FeatureRowDeleting, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void AddRowDeletedHandler(FeatureRowChangeEventHandler value) {
                this.FeatureRowDeleted = (FeatureRowChangeEventHandler)Delegate.Combine(this.FeatureRowDeleted, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void RemoveRowDeletedHandler(FeatureRowChangeEventHandler value) {
                this.FeatureRowDeleted = (FeatureRowChangeEventHandler)Delegate.Remove(this.FeatureRowDeleted, value);
            }
            
            /// <summary>
            /// Adds a row made by NewFeatureRow. The row must be detached and belong to this table,
            /// and the foreign key is checked as it is added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddFeatureRow(FeatureRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Creates, fills and adds a feature row in one step. A null entry in an ItemArray
            /// leaves that column at its default, so without a parent LicenseId stays DBNull. With
            /// a parent, the parent's item 0 is copied; that is the Id column, because InitClass
            /// adds Id first. Example: a parent with Id 3 gives a feature row whose LicenseId is 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FeatureRow AddFeatureRowByLicense(LicenseRow parentLicenseRowByLicenseFeatures, string Name, string Value) {
                FeatureRow rowFeatureRow = ((FeatureRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        Name,
                        Value};
                if ((parentLicenseRowByLicenseFeatures != null)) {
                    columnValuesArray[0] = parentLicenseRowByLicenseFeatures[0];
                }
                rowFeatureRow.ItemArray = columnValuesArray;
                // Rows.Add raises the row events and checks the foreign key. While constraints are
                // enforced, a LicenseId that matches no licence throws InvalidConstraintException.
                this.Rows.Add(rowFeatureRow);
                return rowFeatureRow;
            }
            
            /// <summary>
            /// Enumerates through Rows, so each item is a FeatureRow typed as object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base Clone creates the new table through CreateInstance and copies the schema.
            /// InitFeatureColumns then binds the clone's fields to its own columns instead of this
            /// table's.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                FeatureDataTable cln = ((FeatureDataTable)(base.Clone()));
                cln.InitFeatureColumns();
                return cln;
            }
            
            /// <summary>
            /// Lets base-class copies such as Clone create a FeatureDataTable rather than a plain
            /// DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FeatureDataTable();
            }
            
            /// <summary>
            /// Binds the fields to the table's columns by name. A missing column leaves its field
            /// null, and the typed row properties then fail when they use it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitFeatureColumns() {
                this.columnLicenseId = base.Columns["LicenseId"];
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            
            /// <summary>
            /// Creates the columns in the order LicenseId, Name, Value, which the value array in
            /// AddFeatureRowByLicense follows. All three are mapped as XML elements and accept
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnLicenseId = new global::System.Data.DataColumn("LicenseId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseId);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnValue);
            }
            
            /// <summary>
            /// Returns a detached row with the column defaults. It joins the table only through
            /// AddFeatureRow or Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FeatureRow NewFeatureRow() {
                return ((FeatureRow)(this.NewRow()));
            }
            
            /// <summary>
            /// NewRow calls this, so every row this table creates is a FeatureRow that holds a
            /// reference to the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FeatureRow(builder);
            }
            
            /// <summary>
            /// The base class uses this type to build typed row arrays. That is what lets
            /// GetFeatureRows cast the array from GetChildRows to FeatureRow[].
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(FeatureRow);
            }
            
            /// <summary>
            /// The base event is raised first. The typed list then receives the same row and action
            /// wrapped in a FeatureRowChangeEvent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FeatureRowChanged != null)) {
                    this.FeatureRowChanged(this, new FeatureRowChangeEvent(((FeatureRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FeatureRowChanging != null)) {
                    this.FeatureRowChanging(this, new FeatureRowChangeEvent(((FeatureRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FeatureRowDeleted != null)) {
                    this.FeatureRowDeleted(this, new FeatureRowChangeEvent(((FeatureRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Deleting handlers run before the row's state changes to Deleted, while its values
            /// can still be read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FeatureRowDeleting != null)) {
                    this.FeatureRowDeleting(this, new FeatureRowChangeEvent(((FeatureRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and takes it out of the collection at once. No Deleted
            /// row is left for AcceptChanges or for a later update to see.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveFeatureRow(FeatureRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Schema provider used when the table is serialized on its own. The returned type
            /// expects any number of XSD elements followed by one diffgram element, and has fixed
            /// namespace and tableTypeName attributes. The set's schema is added to xs through the
            /// same byte comparison as GetTypedDataSetSchema.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                LicenseDataSet ds = new LicenseDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                // decimal.MaxValue is how the schema object model represents an unbounded
                // maxOccurs.
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // At least one diffgram element is required after the schema elements.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "FeatureTableDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Reflection.DefaultMember("Item")]
        public sealed class LicenseDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Column fields for the eighteen License columns. They are bound by InitClass or
            /// InitLicenseColumns and read by every LicenseRow property.
            /// </summary>
            private global::System.Data.DataColumn columnId;

            private global::System.Data.DataColumn columnProductName;
            
            private global::System.Data.DataColumn columnProductVersion;
            
            private global::System.Data.DataColumn columnSKU;
            
            private global::System.Data.DataColumn columnProductKey;
            
            private global::System.Data.DataColumn columnOrganization;
            
            private global::System.Data.DataColumn columnRegistrationName;
            
            private global::System.Data.DataColumn columnLicenseType;
            
            private global::System.Data.DataColumn columnPlatform;
            
            private global::System.Data.DataColumn columnMachineName;
            
            private global::System.Data.DataColumn columnUserName;
            
            private global::System.Data.DataColumn columnProcessName;
            
            private global::System.Data.DataColumn columnProcessorCount;
            
            private global::System.Data.DataColumn columnUsageCount;
            
            private global::System.Data.DataColumn columnIssued;

            private global::System.Data.DataColumn columnFinished;
            
            private global::System.Data.DataColumn columnExpires;

            private global::System.Data.DataColumn columnRegistered;

            /// <summary>
            /// Typed handler lists for the four licence row events. They are null until a handler
            /// is attached.
            /// </summary>
            private LicenseRowChangeEventHandler LicenseRowChanging;
            
            private LicenseRowChangeEventHandler LicenseRowChanged;
            
            private LicenseRowChangeEventHandler LicenseRowDeleting;
            
            private LicenseRowChangeEventHandler LicenseRowDeleted;
            
            /// <summary>
            /// Creates an empty License table with its columns, keys and defaults. The name is set
            /// before InitClass runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public LicenseDataTable() {
                this.TableName = "License";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Same rebuilding copy as in FeatureDataTable: only the settings are copied, and
            /// values the source inherited from its set stay inherited.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal LicenseDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Restores the table from runtime serialization, then binds the column fields to the
            /// recreated columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected LicenseDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitLicenseColumns();
            }
            
            /// <summary>
            /// IdColumn here and LicenseIdColumn on the Feature table are the two ends of the
            /// LicenseFeatures key.
            /// </summary>
            public global::System.Data.DataColumn IdColumn() {
                return this.columnId;
            }
            
            public global::System.Data.DataColumn ProductNameColumn() {
                return this.columnProductName;
            }
            
            public global::System.Data.DataColumn ProductVersionColumn() {
                return this.columnProductVersion;
            }
            
            public global::System.Data.DataColumn SKUColumn() {
                return this.columnSKU;
            }
            
            public global::System.Data.DataColumn ProductKeyColumn() {
                return this.columnProductKey;
            }
            
            public global::System.Data.DataColumn OrganizationColumn() {
                return this.columnOrganization;
            }
            
            public global::System.Data.DataColumn RegistrationNameColumn() {
                return this.columnRegistrationName;
            }
            
            public global::System.Data.DataColumn LicenseTypeColumn() {
                return this.columnLicenseType;
            }
            
            public global::System.Data.DataColumn PlatformColumn() {
                return this.columnPlatform;
            }
            
            public global::System.Data.DataColumn MachineNameColumn() {
                return this.columnMachineName;
            }
            
            public global::System.Data.DataColumn UserNameColumn() {
                return this.columnUserName;
            }
            
            public global::System.Data.DataColumn ProcessNameColumn() {
                return this.columnProcessName;
            }
            
            public global::System.Data.DataColumn ProcessorCountColumn() {
                return this.columnProcessorCount;
            }
            
            public global::System.Data.DataColumn UsageCountColumn() {
                return this.columnUsageCount;
            }
            
            public global::System.Data.DataColumn IssuedColumn() {
                return this.columnIssued;
            }
            
            public global::System.Data.DataColumn FinishedColumn() {
                return this.columnFinished;
            }
            
            public global::System.Data.DataColumn ExpiresColumn() {
                return this.columnExpires;
            }
            
            public global::System.Data.DataColumn RegisteredColumn() {
                return this.columnRegistered;
            }
            
            /// <summary>
            /// Number of entries in Rows, including deleted rows that have not been accepted.
            /// </summary>
            public int Count() {
                return this.Rows.Count;
            }
            
            /// <summary>
            /// Returns the row at a zero-based position. An index outside 0 to Count() - 1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public LicenseRow GetLicenseRow(int index) {
                return ((LicenseRow)(this.Rows[index]));
            }
            
            /// <summary>
            /// Each of these handler methods locks this table instance while it rebuilds its
            /// delegate list.
            /// </summary>
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void AddRowChangingHandler(LicenseRowChangeEventHandler value) {
                this.LicenseRowChanging = (LicenseRowChangeEventHandler)Delegate.Combine(this.LicenseRowChanging, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void RemoveRowChangingHandler(LicenseRowChangeEventHandler value) {
                this.LicenseRowChanging = (LicenseRowChangeEventHandler)Delegate.Remove(this.LicenseRowChanging, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void AddRowChangedHandler(LicenseRowChangeEventHandler value) {
                this.LicenseRowChanged = (LicenseRowChangeEventHandler)Delegate.Combine(this.LicenseRowChanged, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void RemoveRowChangedHandler(LicenseRowChangeEventHandler value) {
                this.LicenseRowChanged = (LicenseRowChangeEventHandler)Delegate.Remove(this.LicenseRowChanged, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void AddRowDeletingHandler(LicenseRowChangeEventHandler value) {
                this.LicenseRowDeleting = (LicenseRowChangeEventHandler)Delegate.Combine(this.LicenseRowDeleting, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void RemoveRowDeletingHandler(LicenseRowChangeEventHandler value) {
                this.LicenseRowDeleting = (LicenseRowChangeEventHandler)Delegate.Remove(this.LicenseRowDeleting, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void AddRowDeletedHandler(LicenseRowChangeEventHandler value) {
                this.LicenseRowDeleted = (LicenseRowChangeEventHandler)Delegate.Combine(this.LicenseRowDeleted, value);
            }
            
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void RemoveRowDeletedHandler(LicenseRowChangeEventHandler value) {
                this.LicenseRowDeleted = (LicenseRowChangeEventHandler)Delegate.Remove(this.LicenseRowDeleted, value);
            }
            
            /// <summary>
            /// Adds a row made by NewLicenseRow. While constraints are enforced, a duplicate
            /// ProductName and ProductVersion pair throws ConstraintException. DBNull in
            /// ProductName, ProductVersion, LicenseType or Issued throws NoNullAllowedException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddLicenseRow(LicenseRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Creates, fills and adds a licence row. The value array follows the InitClass column
            /// order. Its first entry is null, so the auto-increment Id keeps the value NewRow
            /// assigned: the first call on a new table gets Id 1 and the second Id 2. Every other
            /// value is written, so the column defaults 25 and 15 never apply here. A null
            /// ProductName leaves DBNull, which makes the add throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public LicenseRow AddLicenseRowWithValues(string ProductName, string ProductVersion, string SKU, string ProductKey, string Organization, string RegistrationName, short LicenseType, string Platform, string MachineName, string UserName, string ProcessName, int ProcessorCount, int UsageCount, System.DateTime Issued, System.DateTime Finished, short Expires, System.DateTime Registered) {
                LicenseRow rowLicenseRow = ((LicenseRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        ProductName,
                        ProductVersion,
                        SKU,
                        ProductKey,
                        Organization,
                        RegistrationName,
                        LicenseType,
                        Platform,
                        MachineName,
                        UserName,
                        ProcessName,
                        ProcessorCount,
                        UsageCount,
                        Issued,
                        Finished,
                        Expires,
                        Registered};
                rowLicenseRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLicenseRow);
                return rowLicenseRow;
            }
            
            /// <summary>
            /// Looks up a row by the primary key set in InitClass. Values must be given in key
            /// order, ProductName then ProductVersion, and the method returns null when nothing
            /// matches. String comparison follows CaseSensitive, which the constructor leaves at
            /// its default of false, so a name that differs only in letter case finds the same row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public LicenseRow FindByProductNameProductVersion(string ProductName, string ProductVersion) {
                return ((LicenseRow)(this.Rows.Find(new object[] {
                            ProductName,
                            ProductVersion})));
            }
            
            /// <summary>
            /// Enumerates through Rows, so each item is a LicenseRow typed as object.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base Clone builds the table through CreateInstance and copies the schema.
            /// InitLicenseColumns then binds the clone's fields to its own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                LicenseDataTable cln = ((LicenseDataTable)(base.Clone()));
                cln.InitLicenseColumns();
                return cln;
            }
            
            /// <summary>
            /// Lets base-class copies create a LicenseDataTable rather than a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LicenseDataTable();
            }
            
            /// <summary>
            /// Binds all eighteen fields by column name. Any missing column leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitLicenseColumns() {
                this.columnId = base.Columns["Id"];
                this.columnProductName = base.Columns["ProductName"];
                this.columnProductVersion = base.Columns["ProductVersion"];
                this.columnSKU = base.Columns["SKU"];
                this.columnProductKey = base.Columns["ProductKey"];
                this.columnOrganization = base.Columns["Organization"];
                this.columnRegistrationName = base.Columns["RegistrationName"];
                this.columnLicenseType = base.Columns["LicenseType"];
                this.columnPlatform = base.Columns["Platform"];
                this.columnMachineName = base.Columns["MachineName"];
                this.columnUserName = base.Columns["UserName"];
                this.columnProcessName = base.Columns["ProcessName"];
                this.columnProcessorCount = base.Columns["ProcessorCount"];
                this.columnUsageCount = base.Columns["UsageCount"];
                this.columnIssued = base.Columns["Issued"];
                this.columnFinished = base.Columns["Finished"];
                this.columnExpires = base.Columns["Expires"];
                this.columnRegistered = base.Columns["Registered"];
            }
            
            /// <summary>
            /// Creates the eighteen columns in the order AddLicenseRowWithValues relies on, then
            /// the keys and column rules. Id is mapped as an XML attribute with an empty namespace;
            /// every other column is an element.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnId);
                this.columnProductName = new global::System.Data.DataColumn("ProductName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProductName);
                this.columnProductVersion = new global::System.Data.DataColumn("ProductVersion", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProductVersion);
                this.columnSKU = new global::System.Data.DataColumn("SKU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSKU);
                this.columnProductKey = new global::System.Data.DataColumn("ProductKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProductKey);
                this.columnOrganization = new global::System.Data.DataColumn("Organization", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrganization);
                this.columnRegistrationName = new global::System.Data.DataColumn("RegistrationName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegistrationName);
                this.columnLicenseType = new global::System.Data.DataColumn("LicenseType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseType);
                this.columnPlatform = new global::System.Data.DataColumn("Platform", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlatform);
                this.columnMachineName = new global::System.Data.DataColumn("MachineName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMachineName);
                this.columnUserName = new global::System.Data.DataColumn("UserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserName);
                this.columnProcessName = new global::System.Data.DataColumn("ProcessName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcessName);
                this.columnProcessorCount = new global::System.Data.DataColumn("ProcessorCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProcessorCount);
                this.columnUsageCount = new global::System.Data.DataColumn("UsageCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUsageCount);
                this.columnIssued = new global::System.Data.DataColumn("Issued", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIssued);
                this.columnFinished = new global::System.Data.DataColumn("Finished", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFinished);
                this.columnExpires = new global::System.Data.DataColumn("Expires", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpires);
                this.columnRegistered = new global::System.Data.DataColumn("Registered", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegistered);
                // Passing true for isPrimaryKey makes ProductName plus ProductVersion the table's
                // primary key, which FindByProductNameProductVersion searches. Two rows may share
                // a product name only if their versions differ.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("ProductNameRegistrationName", new global::System.Data.DataColumn[] {
                                this.columnProductName,
                                this.columnProductVersion}, true));
                // A second unique constraint, not a primary key, keeps Id values distinct. The
                // foreign key from Feature.LicenseId relies on that for its parent column.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint2", new global::System.Data.DataColumn[] {
                                this.columnId}, false));
                // Id is generated from 1 upward in the default step of 1 and never accepts DBNull,
                // so LicenseRow.Id casts without a null check.
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = 1;
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
                this.columnId.Namespace = "";
                // These columns reject DBNull, which is why their LicenseRow properties cast
                // without a null check.
                this.columnProductName.AllowDBNull = false;
                this.columnProductVersion.AllowDBNull = false;
                this.columnLicenseType.AllowDBNull = false;
                // New rows get LicenseType 25 and Expires 15 unless those values are set. Issued
                // has no default, so a row from NewLicenseRow must be given an Issued value before
                // it can be added.
                this.columnLicenseType.DefaultValue = ((short)(25));
                this.columnIssued.AllowDBNull = false;
                this.columnExpires.DefaultValue = ((short)(15));
            }
            
            /// <summary>
            /// Returns a detached row whose Id is already drawn from the auto-increment counter and
            /// whose defaults are applied. It joins the table only through AddLicenseRow or
            /// Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public LicenseRow NewLicenseRow() {
                return ((LicenseRow)(this.NewRow()));
            }
            
            /// <summary>
            /// NewRow calls this, so every row this table creates is a LicenseRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LicenseRow(builder);
            }
            
            /// <summary>
            /// The base class uses this type when it builds row arrays for this table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(LicenseRow);
            }
            
            /// <summary>
            /// The base event is raised first. The typed list then receives the row and action
            /// wrapped in a LicenseRowChangeEvent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.LicenseRowChanged != null)) {
                    this.LicenseRowChanged(this, new LicenseRowChangeEvent(((LicenseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.LicenseRowChanging != null)) {
                    this.LicenseRowChanging(this, new LicenseRowChangeEvent(((LicenseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.LicenseRowDeleted != null)) {
                    this.LicenseRowDeleted(this, new LicenseRowChangeEvent(((LicenseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.LicenseRowDeleting != null)) {
                    this.LicenseRowDeleting(this, new LicenseRowChangeEvent(((LicenseRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removing a licence also removes its feature rows, through the cascading delete rule
            /// on LicenseFeatures. The removed rows leave the collection at once, without a pending
            /// Deleted state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveLicenseRow(LicenseRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Same shape and registration logic as the Feature table's schema provider; only the
            /// fixed tableTypeName value differs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                LicenseDataSet ds = new LicenseDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "LicenseTableDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class FeatureRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Owning table, cached in the constructor so each property reaches its column without
            /// a lookup or cast.
            /// </summary>
            private FeatureDataTable tableFeature;
            
            /// <summary>
            /// Reached only through NewRowFromBuilder. The base constructor has already set
            /// this.Table, so the cast to FeatureDataTable holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal FeatureRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFeature = ((FeatureDataTable)(this.Table));
            }
            
            /// <summary>
            /// Casting DBNull to int throws InvalidCastException, which the getter rethrows as
            /// StrongTypingException. For a row created without a parent licence, check
            /// IsLicenseIdNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int LicenseId {
                get {
                    try {
                        return ((int)(this[this.tableFeature.LicenseIdColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'LicenseId\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFeature.LicenseIdColumn()] = value;
                }
            }
            
            /// <summary>
            /// Throws StrongTypingException when Name is DBNull; IsNameNull tests for that first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableFeature.NameColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Name\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFeature.NameColumn()] = value;
                }
            }
            
            /// <summary>
            /// Unlike LicenseId and Name, Value returns null for DBNull instead of throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Value {
                get {
                    if ((this.IsValueNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableFeature.ValueColumn()]));
                    }
                }
                set {
                    this[this.tableFeature.ValueColumn()] = value;
                }
            }
            
            /// <summary>
            /// Reads the parent through the LicenseFeatures relation, which gives null when
            /// LicenseId is DBNull or matches no licence. Setting a parent copies its Id into
            /// LicenseId, and the foreign key is checked at that point.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public LicenseRow LicenseRow {
                get {
                    return ((LicenseRow)(this.GetParentRow(this.Table.ParentRelations["LicenseFeatures"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["LicenseFeatures"]);
                }
            }
            
            /// <summary>
            /// SetLicenseIdNull is the only way to clear LicenseId, because the LicenseId property
            /// takes an int. A cleared row is detached from any licence and is not reached by the
            /// cascade rules.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsLicenseIdNull() {
                return this.IsNull(this.tableFeature.LicenseIdColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetLicenseIdNull() {
                this[this.tableFeature.LicenseIdColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsNameNull() {
                return this.IsNull(this.tableFeature.NameColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetNameNull() {
                this[this.tableFeature.NameColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsValueNull() {
                return this.IsNull(this.tableFeature.ValueColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetValueNull() {
                this[this.tableFeature.ValueColumn()] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class LicenseRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Owning table, cached in the constructor so each property reaches its column
            /// directly.
            /// </summary>
            private LicenseDataTable tableLicense;
            
            /// <summary>
            /// Reached only through NewRowFromBuilder, so this.Table is already a LicenseDataTable
            /// when it is cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal LicenseRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLicense = ((LicenseDataTable)(this.Table));
            }
            
            /// <summary>
            /// No null check: the column rejects DBNull, and auto-increment fills it when the row
            /// is created. Changing it on an added row cascades the new value to the row's
            /// features.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int Id {
                get {
                    return ((int)(this[this.tableLicense.IdColumn()]));
                }
                set {
                    this[this.tableLicense.IdColumn()] = value;
                }
            }
            
            /// <summary>
            /// Part of the primary key. Changing it on an added row re-checks uniqueness against
            /// the other rows while constraints are enforced.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ProductName {
                get {
                    return ((string)(this[this.tableLicense.ProductNameColumn()]));
                }
                set {
                    this[this.tableLicense.ProductNameColumn()] = value;
                }
            }
            
            /// <summary>
            /// The second part of the primary key, with the same uniqueness check as ProductName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ProductVersion {
                get {
                    return ((string)(this[this.tableLicense.ProductVersionColumn()]));
                }
                set {
                    this[this.tableLicense.ProductVersionColumn()] = value;
                }
            }
            
            /// <summary>
            /// Optional string columns such as this one return null for DBNull rather than
            /// throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string SKU {
                get {
                    if ((this.IsSKUNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableLicense.SKUColumn()]));
                    }
                }
                set {
                    this[this.tableLicense.SKUColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ProductKey {
                get {
                    if ((this.IsProductKeyNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableLicense.ProductKeyColumn()]));
                    }
                }
                set {
                    this[this.tableLicense.ProductKeyColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Organization {
                get {
                    if ((this.IsOrganizationNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableLicense.OrganizationColumn()]));
                    }
                }
                set {
                    this[this.tableLicense.OrganizationColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string RegistrationName {
                get {
                    if ((this.IsRegistrationNameNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableLicense.RegistrationNameColumn()]));
                    }
                }
                set {
                    this[this.tableLicense.RegistrationNameColumn()] = value;
                }
            }
            
            /// <summary>
            /// Never DBNull in an added row, and 25 on new rows unless it is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short LicenseType {
                get {
                    return ((short)(this[this.tableLicense.LicenseTypeColumn()]));
                }
                set {
                    this[this.tableLicense.LicenseTypeColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Platform {
                get {
                    if ((this.IsPlatformNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableLicense.PlatformColumn()]));
                    }
                }
                set {
                    this[this.tableLicense.PlatformColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string MachineName {
                get {
                    if ((this.IsMachineNameNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableLicense.MachineNameColumn()]));
                    }
                }
                set {
                    this[this.tableLicense.MachineNameColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string UserName {
                get {
                    if ((this.IsUserNameNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableLicense.UserNameColumn()]));
                    }
                }
                set {
                    this[this.tableLicense.UserNameColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ProcessName {
                get {
                    if ((this.IsProcessNameNull() == true)) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableLicense.ProcessNameColumn()]));
                    }
                }
                set {
                    this[this.tableLicense.ProcessNameColumn()] = value;
                }
            }
            
            /// <summary>
            /// Integer and date columns that accept DBNull throw StrongTypingException when read
            /// while they hold DBNull. Test with the matching IsXNull method first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int ProcessorCount {
                get {
                    try {
                        return ((int)(this[this.tableLicense.ProcessorCountColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'ProcessorCount\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLicense.ProcessorCountColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int UsageCount {
                get {
                    try {
                        return ((int)(this[this.tableLicense.UsageCountColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'UsageCount\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLicense.UsageCountColumn()] = value;
                }
            }
            
            /// <summary>
            /// Issued rejects DBNull in added rows, so the getter casts directly. On a fresh row
            /// from NewLicenseRow it still holds DBNull until it is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime Issued {
                get {
                    return ((global::System.DateTime)(this[this.tableLicense.IssuedColumn()]));
                }
                set {
                    this[this.tableLicense.IssuedColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime Finished {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableLicense.FinishedColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Finished\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLicense.FinishedColumn()] = value;
                }
            }
            
            /// <summary>
            /// New rows start with 15, but SetExpiresNull can clear it. Reading it after that
            /// throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public short Expires {
                get {
                    try {
                        return ((short)(this[this.tableLicense.ExpiresColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Expires\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLicense.ExpiresColumn()] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime Registered {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableLicense.RegisteredColumn()]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Registered\' column value is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLicense.RegisteredColumn()] = value;
                }
            }
            
            /// <summary>
            /// Each IsXNull and SetXNull pair covers one column that accepts DBNull. There are no
            /// pairs for Id, ProductName, ProductVersion, LicenseType or Issued, which reject it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsSKUNull() {
                return this.IsNull(this.tableLicense.SKUColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetSKUNull() {
                this[this.tableLicense.SKUColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsProductKeyNull() {
                return this.IsNull(this.tableLicense.ProductKeyColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetProductKeyNull() {
                this[this.tableLicense.ProductKeyColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsOrganizationNull() {
                return this.IsNull(this.tableLicense.OrganizationColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetOrganizationNull() {
                this[this.tableLicense.OrganizationColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsRegistrationNameNull() {
                return this.IsNull(this.tableLicense.RegistrationNameColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetRegistrationNameNull() {
                this[this.tableLicense.RegistrationNameColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPlatformNull() {
                return this.IsNull(this.tableLicense.PlatformColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPlatformNull() {
                this[this.tableLicense.PlatformColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsMachineNameNull() {
                return this.IsNull(this.tableLicense.MachineNameColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetMachineNameNull() {
                this[this.tableLicense.MachineNameColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUserNameNull() {
                return this.IsNull(this.tableLicense.UserNameColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUserNameNull() {
                this[this.tableLicense.UserNameColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsProcessNameNull() {
                return this.IsNull(this.tableLicense.ProcessNameColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetProcessNameNull() {
                this[this.tableLicense.ProcessNameColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsProcessorCountNull() {
                return this.IsNull(this.tableLicense.ProcessorCountColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetProcessorCountNull() {
                this[this.tableLicense.ProcessorCountColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUsageCountNull() {
                return this.IsNull(this.tableLicense.UsageCountColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUsageCountNull() {
                this[this.tableLicense.UsageCountColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsFinishedNull() {
                return this.IsNull(this.tableLicense.FinishedColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetFinishedNull() {
                this[this.tableLicense.FinishedColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsExpiresNull() {
                return this.IsNull(this.tableLicense.ExpiresColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetExpiresNull() {
                this[this.tableLicense.ExpiresColumn()] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsRegisteredNull() {
                return this.IsNull(this.tableLicense.RegisteredColumn());
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetRegisteredNull() {
                this[this.tableLicense.RegisteredColumn()] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the feature rows whose LicenseId equals this row's Id. When the table has no
            /// LicenseFeatures relation, for example when it is not part of this set, an empty
            /// array is returned. The cast holds because the child table's GetRowType makes
            /// GetChildRows build a FeatureRow[].
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FeatureRow[] GetFeatureRows() {
                if ((this.Table.ChildRelations["LicenseFeatures"] == null)) {
                    return new FeatureRow[0];
                }
                else {
                    return ((FeatureRow[])(this.GetChildRows(this.Table.ChildRelations["LicenseFeatures"])));
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public sealed class FeatureRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Row and action captured when the event is raised. They are exposed through the Row()
            /// and Action() methods rather than properties.
            /// </summary>
            private FeatureRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public FeatureRowChangeEvent(FeatureRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public FeatureRow Row() {
                return this.eventRow;
            }
            
            public global::System.Data.DataRowAction Action() {
                return this.eventAction;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public sealed class LicenseRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Row and action captured when a licence row event is raised. They are exposed through
            /// Row() and Action().
            /// </summary>
            private LicenseRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public LicenseRowChangeEvent(LicenseRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public LicenseRow Row() {
                return this.eventRow;
            }
            
            public global::System.Data.DataRowAction Action() {
                return this.eventAction;
            }
        }
        
        /// <summary>
        /// Signature of the typed licence row handlers. The sender is the LicenseDataTable that
        /// raised the event.
        /// </summary>
        public delegate void LicenseRowChangeEventHandler(object sender, LicenseRowChangeEvent e);
        
        /// <summary>
        /// Signature of the typed feature row handlers. The sender is the FeatureDataTable that
        /// raised the event.
        /// </summary>
        public delegate void FeatureRowChangeEventHandler(object sender, FeatureRowChangeEvent e);
    }
}
