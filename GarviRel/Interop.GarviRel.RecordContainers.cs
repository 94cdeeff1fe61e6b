/*
 * Declares managed bindings for COM interfaces and creatable COM classes that form a nested data
 * model. A record set takes an item collection and a records collection, a record takes a rows
 * collection, and a row takes items and records again. Every method carries InternalCall and has
 * no managed body, so each call goes through a runtime-callable wrapper to the COM object behind
 * it. Collections pass between these types as interface pointers: a caller fills a RowsClass
 * through Add, then hands it to RecordClass.SetRows. A whole record set can also be written to an
 * XML string and read back from one.
 */
namespace GarviRel {
    /// <summary>
    /// The Guid is the interface identifier the runtime passes to QueryInterface when a COM object
    /// is cast to IRecordSet, so it must equal the identifier the server registers. Members map to
    /// vtable slots in declared order, so inserting, removing or reordering members shifts every
    /// later slot and routes calls to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("839B8A00-06CB-45A8-80BE-C80C5A990B7E")]
    [System.Runtime.InteropServices.TypeLibType(4288)]
    public interface IRecordSet {
        /// <summary>
        /// PreserveSig is not set, so the runtime checks the native HRESULT and turns a failure
        /// code into an exception. The void members of every type here behave this way. The In
        /// attribute marshals the Items pointer toward the COM object only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void SetItems([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Items pItem);
        
        /// <summary>
        /// Takes no arguments and returns nothing. With SetItems and GetItems it makes up the item
        /// accessors, and DispIds 6 to 8 repeat the same set, remove and get pattern for records.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void RemoveItems();
        
        /// <summary>
        /// Late-bound callers going through IDispatch invoke members by these DispId numbers rather
        /// than by name. Changing a number, such as this 4, breaks any client that calls by it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clear();
        
        /// <summary>
        /// The collection comes back through an out parameter rather than a return value. The
        /// marshaler wraps the received pointer in a runtime-callable wrapper, and a null pointer
        /// arrives as null, so callers test it before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void GetItems([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Items ppItem);
        
        /// <summary>
        /// Accepts the same Records type as IRow.SetRecords, so a collection built through
        /// RecordsClass fits either owner's signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void SetRecords([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Records pRs);
        
        /// <summary>
        /// Parameterless, like RemoveItems. None of RemoveItems, RemoveRecords or Clear returns a
        /// status, so an exception is their only failure signal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void RemoveRecords();
        
        /// <summary>
        /// Mirrors GetItems: interface marshaling on an out parameter, with a wrapper created on
        /// return. Calling Marshal.ReleaseComObject on that wrapper invalidates it for every other
        /// managed holder of the same COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void GetRecords([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Records ppRs);
        
        /// <summary>
        /// The native side allocates the BSTR. The marshaler copies it into a managed string and
        /// frees the BSTR, so the caller has nothing to release.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        string GetXml();
        
        /// <summary>
        /// The string is marshaled into a BSTR that lives only for the call and is freed when the
        /// call returns. Because the parameter is marked In, nothing flows back through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        void FromXml([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXml);
    }

    /// <summary>
    /// DispIds here run 1 to 5 and then 7. Nothing ties DispIds to vtable order, so both orders
    /// have to be checked separately whenever this declaration is edited.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("A8CFC178-C07A-421F-80E6-FAF276DDFF3D")]
    [System.Runtime.InteropServices.TypeLibType(4288)]
    public interface IRecords {
        /// <summary>
        /// Without PreserveSig, the native method's final out parameter becomes this bool,
        /// marshaled as VARIANT_BOOL. A false result is therefore an answer from the collection,
        /// while a failing HRESULT throws instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        bool Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Record pRd);
        
        /// <summary>
        /// Removes by string key, not by the Record object passed to Add. The bool is the outcome
        /// reported by the COM object, separate from the exception path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        bool Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey);
        
        /// <summary>
        /// Unlike Remove, Clear reports nothing back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Clear();
        
        /// <summary>
        /// Has two outputs, the bool return and the Record out parameter. Test the bool before
        /// using ppRd: what the out value holds when the bool is false is set by the COM object,
        /// not by this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        bool GetRecord([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Record ppRd);
        
        /// <summary>
        /// Uses the same BSTR key as Remove and HasKey. This call already returns a bool, so a
        /// prior HasKey check adds a second COM round trip without adding information.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        bool GetRecordByKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Record ppRd);
        
        /// <summary>
        /// The sixth member carries DispId 7, so from here on slot position and DispId no longer
        /// line up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        bool HasKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey);
    }

    /// <summary>
    /// Offers the same item and record accessors as IRecordSet, but under DispIds 3 to 9 instead of
    /// 2 to 8, in a different order, and with Clear last. Numbers taken from one interface cannot
    /// be reused on the other.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("8D01E1B5-BBCC-432D-A6B9-E4B72EDB45EB")]
    [System.Runtime.InteropServices.TypeLibType(4288)]
    public interface IRow {
        /// <summary>
        /// The parameter name differs from IRecordSet.SetItems, but the marshaling is identical: an
        /// Items interface pointer passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void SetItems([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Items pItems);
        
        /// <summary>
        /// GetItems comes before RemoveItems here, the reverse of IRecordSet. That order matters
        /// for vtable slots, though not for callers using the interface by name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void GetItems([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Items ppItems);
        
        /// <summary>
        /// Occupies the slot between the item getter and the record setter; any edit has to keep
        /// that position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void RemoveItems();
        
        /// <summary>
        /// Because a row accepts Records and a record accepts Rows through SetRows, these setters
        /// can assemble a structure of any depth.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void SetRecords([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Records pRds);
        
        /// <summary>
        /// Shares the out-parameter pattern of GetItems; a null pointer from the COM side arrives
        /// as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void GetRecords([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Records ppRds);
        
        /// <summary>
        /// Like the other Remove members, it has no status result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void RemoveRecords();
        
        /// <summary>
        /// Clear is the last slot of this interface; adding members after it leaves earlier slots
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        void Clear();
    }

    /// <summary>
    /// A row collection whose lookups use an ID string rather than a key. Its DispIds begin at 2,
    /// whereas IRecords begins at 1.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("2DBA1460-A6E9-4216-B9C3-BC05C96D1D76")]
    [System.Runtime.InteropServices.TypeLibType(4288)]
    public interface IRows {
        /// <summary>
        /// The bool comes from the native retval as VARIANT_BOOL, so false is a returned answer,
        /// not a failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        bool Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Row pRow);
        
        /// <summary>
        /// Takes the ID string, the same value GetRowByID and HasID use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        bool Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrId);
        
        /// <summary>
        /// Has no result; a failure is seen only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clear();
        
        /// <summary>
        /// The index is passed by value as a 32-bit integer. The bool tells whether ppRow was
        /// filled, and callers check it before touching ppRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        bool GetRowByIndex([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Row ppRow);
        
        /// <summary>
        /// A lookup by ID that also returns a found flag, which makes a separate HasID call
        /// unnecessary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        bool GetRowByID([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Row ppRow);
        
        /// <summary>
        /// The parameter is named ID rather than bstrId, but it marshals the same way, as a BSTR
        /// passed in. The name matters only to callers using named arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        bool HasID([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
    }

    /// <summary>
    /// ComImport on a class with FCanCreate lets new ItemClass() create the COM object: the runtime
    /// calls CoCreateInstance with this class Guid, so construction throws when no server is
    /// registered. ClassInterfaceType.None means no class interface is generated, and members are
    /// reached through the interfaces listed after the colon.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("C2DE5C50-E771-44E3-B304-3FAED4340556")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ItemClass : IItem, Item {
        /// <summary>
        /// Virtual extern with InternalCall sends the call to the COM object, which supplies the
        /// bool as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern bool IsNull();
    }

    /// <summary>
    /// An instance already is an Items, so it can be passed to SetItems on a record set or a row
    /// without a cast.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("3B7692C0-C7BA-4E2B-97FC-64C57563738D")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ItemsClass : IItems, Items {
        /// <summary>
        /// Takes a ready Item, which a caller can get by creating an ItemClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern bool Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Item pArg);
        
        /// <summary>
        /// Takes key, value and type in one call, where Add needs an Item built first. The
        /// ComAliasName attribute keeps the type library alias for the enum parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern bool AddItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrValue, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("GarviRel.EnumDataItemType")] EnumDataItemType enType);
        
        /// <summary>
        /// Keys by string, the same key AddItem takes as bstrKey.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern bool Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey);
        
        /// <summary>
        /// Removes all entries through the COM object, with no result returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Returns VARIANT_BOOL as a bool. GetItemByKey gives the same answer and also hands back
        /// the item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern bool HasKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey);
        
        /// <summary>
        /// The out parameter is named pVal here and ppItem in GetItemByKey; only the name differs,
        /// since both marshal as interface pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool GetItemByIndex([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Item pVal);
        
        /// <summary>
        /// Test the bool before reading ppItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern bool GetItemByKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Item ppItem);
    }

    /// <summary>
    /// A creatable record. SetRows and GetRows link it to a rows collection, joining IRecords to
    /// IRows.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("A98792C5-8BDC-46F5-A95F-81CD2EB656C8")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RecordClass : IRecord, Record {
        /// <summary>
        /// Takes any Rows, for example a filled RowsClass, as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void SetRows([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rows pRows);
        
        /// <summary>
        /// Returns the rows through an out parameter as a new wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void GetRows([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Rows ppRows);
        
        /// <summary>
        /// Reports nothing; failures come back as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// The creatable top of the structure. Each member repeats the DispId and marshaling of its
    /// IRecordSet counterpart, and both declarations must stay in step because calls through either
    /// land on the same COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("6AC77926-4AEE-46A7-9ADA-7DBC812427AD")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RecordSetClass : IRecordSet, RecordSet {
        /// <summary>
        /// Same DispId 2 and In marshaling as IRecordSet.SetItems.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void SetItems([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Items pItem);
        
        /// <summary>
        /// Same DispId 3 as IRecordSet.RemoveItems.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void RemoveItems();
        
        /// <summary>
        /// Same DispId 4 as IRecordSet.Clear.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Same DispId 5 as IRecordSet.GetItems.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void GetItems([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Items ppItem);
        
        /// <summary>
        /// Same DispId 6 as IRecordSet.SetRecords.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void SetRecords([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Records pRs);
        
        /// <summary>
        /// Same DispId 7 as IRecordSet.RemoveRecords.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void RemoveRecords();
        
        /// <summary>
        /// Same DispId 8 as IRecordSet.GetRecords.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void GetRecords([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Records ppRs);
        
        /// <summary>
        /// As on the interface, the return attribute marshals the result as a BSTR that the runtime
        /// copies and frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern string GetXml();
        
        /// <summary>
        /// Takes the string that a GetXml call returns, by type at least, completing the string out
        /// and string in pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern void FromXml([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXml);
    }

    /// <summary>
    /// A creatable records collection; its DispIds, including the jump from 5 to 7, match IRecords.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("939B2AD5-CB88-4DD6-A92F-C47AFBB2362A")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RecordsClass : IRecords, Records {
        /// <summary>
        /// Takes a Record such as a RecordClass instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern bool Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Record pRd);
        
        /// <summary>
        /// Removes by key, with a bool outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern bool Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey);
        
        /// <summary>
        /// Carries DispId 3, as on IRecords.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Returns both a found flag and the record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern bool GetRecord([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Record ppRd);
        
        /// <summary>
        /// A keyed lookup with a found flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern bool GetRecordByKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Record ppRd);
        
        /// <summary>
        /// Carries DispId 7, matching IRecords.HasKey.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool HasKey([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey);
    }

    /// <summary>
    /// A creatable row whose DispIds and member order follow IRow, not IRecordSet.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("631BE2F7-B9CF-4500-B484-A808429853D8")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RowClass : IRow, Row {
        /// <summary>
        /// Carries DispId 3, where the record set's SetItems uses 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void SetItems([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Items pItems);
        
        /// <summary>
        /// Carries DispId 4, the reverse of the record set's ordering.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void GetItems([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Items ppItems);
        
        /// <summary>
        /// Carries DispId 5, matching IRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void RemoveItems();
        
        /// <summary>
        /// Takes Records, which allows nesting beneath a row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void SetRecords([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Records pRds);
        
        /// <summary>
        /// Carries DispId 7, matching IRow.GetRecords.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void GetRecords([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Records ppRds);
        
        /// <summary>
        /// Carries DispId 8, matching IRow.RemoveRecords.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void RemoveRecords();
        
        /// <summary>
        /// Carries DispId 9, the last member, as on IRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// A creatable row collection keyed by ID, mirroring IRows from DispId 2 to 7.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("C9CEA85A-B047-4F74-8D22-2AD9451B12CC")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RowsClass : IRows, Rows {
        /// <summary>
        /// Takes a Row such as a RowClass instance; the bool is the collection's answer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern bool Add([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Row pRow);
        
        /// <summary>
        /// Removes by ID string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern bool Remove([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrId);
        
        /// <summary>
        /// Carries DispId 4, matching IRows.Clear.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The bool reports whether ppRow was filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern bool GetRowByIndex([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Row ppRow);
        
        /// <summary>
        /// An ID lookup with a found flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern bool GetRowByID([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Row ppRow);
        
        /// <summary>
        /// Keeps the ID parameter name used on IRows.HasID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern bool HasID([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ID);
    }
}
