/*
 * Opens a file's OLE property-set storage through ole32 and reads or writes named string
 * properties in its user-defined property set. The constructor saves the file attributes, clears
 * ReadOnly, opens the storage exclusively for read/write and keeps the IPropertySetStorage for the
 * instance's lifetime. SetProperty and GetProperty each open the user-defined set (SetProperty
 * creates it if absent), address one property by name through a PropSpec, move the value through a
 * PropVariant, free the native buffers and release the set. Dispose releases the storage and
 * writes back the saved attributes. Errors in these steps are caught and kept as a message rather
 * than thrown to the caller.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace beldeVan
{
    /// <summary>
    /// One instance holds one open storage, so the expected order is construct, any number of
    /// SetProperty or GetProperty calls, then Dispose.
    /// </summary>
    public class PropertyAccessor : IDisposable
    {
        public static String PROPERTY_PSTEAM_ID = "PSTeamID";

        /// <summary>
        /// Falls back to Dispose when an instance was never disposed; Dispose suppresses
        /// finalization, so after an explicit Dispose this does not run.
        /// </summary>
        ~PropertyAccessor()
        {
            Dispose();
        }

        /// <summary>
        /// Checks in this class compare only against S_OK; any other returned value is treated as
        /// failure and passed to Marshal.ThrowExceptionForHR.
        /// </summary>
        public enum HResults : uint
        {
            S_OK = 0x00000000,
            STG_E_FILEALREADYEXISTS = 0x80030050
        }

        /// <summary>
        /// Format argument for the ole32 open and create calls; the constructor passes ANY (4).
        /// </summary>
        public enum STGFMT : int
        {
            STORAGE = 0,
            FILE = 3,
            ANY = 4,
            DOCFILE = 5
        }

        /// <summary>
        /// Passed both as the fileBuffering argument of StgOpenStorageEx and as grfFlags of
        /// IPropertySetStorage.Create, with DEFAULT (0) in both places.
        /// </summary>
        public enum PROPSETFLAG : int
        {
            DEFAULT = 0,
            NONSIMPLE = 1,
            ANSI = 2,
            UNBUFFERED = 4,
            CASE_SENSITIVE = 8
        }

        /// <summary>
        /// Bit flags combined with |; READ, FAILIFTHERE and DIRECT are 0 and add no bits. For
        /// example READWRITE | SHARE_EXCLUSIVE is 0x2 | 0x10 = 0x12, and adding CREATE gives
        /// 0x1012.
        /// </summary>
        public enum STGM : int
        {
            READ = 0x00000000,
            WRITE = 0x00000001,
            READWRITE = 0x00000002,

            SHARE_DENY_NONE = 0x00000040,
            SHARE_DENY_READ = 0x00000030,
            SHARE_DENY_WRITE = 0x00000020,
            SHARE_EXCLUSIVE = 0x00000010,

            PRIORITY = 0x00040000,
            CREATE = 0x00001000,
            CONVERT = 0x00020000,
            FAILIFTHERE = 0x00000000,
            DIRECT = 0x00000000,
            TRANSACTED = 0x00010000,
            NOSCRATCH = 0x00100000,
            NOSNAPSHOT = 0x00200000,
            SIMPLE = 0x08000000,
            DIRECT_SWMR = 0x00400000,
            DELETEONRELEASE = 0x04000000
        }

        public enum STGC : int
        {
            DEFAULT = 0,
            OVERWRITE = 1,
            ONLYIFCURRENT = 2,
            DANGEROUSLYCOMMITMERELYTODISKCACHE = 4,
            CONSOLIDATE = 8
        }

        /// <summary>
        /// PID_FIRST_USABLE (2) is passed to WriteMultiple as the lowest ID the storage may assign
        /// to a property first written by name.
        /// </summary>
        public enum PID_ID : uint
        {
            PID_DICTIONARY = 0,
            PID_FIRST_USABLE = 2,
            PID_FIRST_NAME_DEFAULT = 0xFFF,
            PID_ILLEGAL = 0xFFFFFFFF
        }

        /// <summary>
        /// Values for PropSpec.ulKind; this code addresses properties by name, so Name_Or_ID
        /// carries a pointer to a string.
        /// </summary>
        public enum PRSPEC : int
        {
            PRSPEC_LPWSTR = 0,
            PRSPEC_PROPID = 1
        }

        /// <summary>
        /// Standard property IDs inside the summary set named by FMTID_SummaryProperties; reaching
        /// them would take PRSPEC_PROPID rather than a name.
        /// </summary>
        public enum SummaryPropId : int
        {
            Title = 2,
            Subject = 3,
            Author = 4,
            Keywords = 5, // semi-colon delimited string.
            Comments = 6,
            Template = 7,
            LastSavedBy = 8,
            RevisionNumber = 9,
            TotalEditingTime = 10, // Windows FILETIME object.
            LastPrinted = 11, // Windows FILETIME object.
            CreateDateTime = 12, // Windows FILETIME object.
            LastSaveDateTime = 13, // Windows FILETIME object.
            NumPages = 14, // integer type.
            NumWords = 15, // integer type.
            NumChars = 16, // integer type.
            Thumbnail = 17, // VT_CLSID type.
            AppName = 18, // string value.
            Security = 19  // integer type.
        }

        public enum UserDefinedPropId : int
        {
            PSTeamLink = 17
        }

        // https://docs.microsoft.com/en-us/windows/desktop/COM/compart-win32-com-structures#propspec
        // Sequential, so the union lands where the native struct has it: at 4 in a 32-bit
        // process, at 8 in a 64-bit one.
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PropSpec
        {
            public Int32 ulKind; // 0 or 1 representing PRSPEC_LPWSTR or PRSPEC_PROPID
            public IntPtr Name_Or_ID; // null-terminated Unicode string or PROPID

            // frees memory pointed at by the Name_Or_ID member
            public void Free()
            {
                // Only the name kind owns CoTaskMem; for PRSPEC_PROPID the field holds an integer
                // ID, not a pointer. Zeroing it afterwards makes a repeat Free a no-op.
                if ((ulKind == (int)PRSPEC.PRSPEC_LPWSTR) && (Name_Or_ID != IntPtr.Zero))
                {
                    Marshal.FreeCoTaskMem(Name_Or_ID);
                    Name_Or_ID = IntPtr.Zero;
                }
            }
        }

        /* https://docs.microsoft.com/en-us/windows/desktop/COM/compart-win32-com-structures
         * Exact structure of PROPVARIANT not needed. Instead using 16 bytes for alignment 
         * and including a reference of an int at 0 (4 bytes), reference at 8 (8 bytes), and 
         * one bit at 8 for different data interpretations 
         * 
         * In general, when setting: 
         *      pointerValue = Marshal.StringToCoTaskMemUni(some_string)
         * But, when reading:
         *      some_string = Marshal.PtrToStringUni(pointerValue)
         * 
         * Integers can be written as:
         *      integerValue = some_int
         */
        [StructLayout(LayoutKind.Explicit, Size = 16)] 
        public struct PropVariant
        {
            /// <summary>
            /// The union at offset 8 overlaps pointerValue, byteValue and longValue, so writing one
            /// overwrites the others; variantType decides which reading is valid, and 0x001F is
            /// VT_LPWSTR.
            /// </summary>
            [FieldOffset(0)] public Int16 variantType; // variable type information
            [FieldOffset(8)] public IntPtr pointerValue; // reference to data
            [FieldOffset(8)] public byte byteValue; // byte data
            [FieldOffset(8)] public Int64 longValue; // quad integer data

            // frees memory pointed at by the PointerValue member
            public void Free()
            {
                // Only the string type owns a CoTaskMem buffer; other types hold their value
                // inline, and zeroing the pointer makes a second Free harmless.
                if ((variantType == 0x001F) && (pointerValue != IntPtr.Zero))
                {
                    Marshal.FreeCoTaskMem(pointerValue);
                    pointerValue = IntPtr.Zero;
                }
            }

            /// <summary>
            /// Only a String is converted; any other type leaves the struct as it was, so a
            /// default-initialised PropVariant stays type 0 with a zero value.
            /// </summary>
            public void FromObject(Object obj)
            {
                if (obj.GetType() == typeof(String))
                {
                    variantType = 0x001F;
                    pointerValue = Marshal.StringToCoTaskMemUni((String)obj);
                }
            }

            /// <summary>
            /// Returns a managed copy of the native string, which is why callers may Free
            /// afterwards; every type other than VT_LPWSTR, integers included, yields null.
            /// </summary>
            public Object ToObject()
            {
                if (variantType == 0x001F)
                {
                    return Marshal.PtrToStringUni(pointerValue);
                }

                return null;
            }
        }

        /// <summary>
        /// Sequential layout keeps name pointer, ID and type in the order of the native entry
        /// filled by IEnumSTATPROPSTG.Next.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct STATPROPSTG
        {
            public IntPtr lpwstrName;
            public uint PROPID;
            public ushort vt;

            // frees memory pointed at by the lpwstrName member
            public void Free()
            {
                // PROPID and vt are reset only when a name was present; an entry with a zero name
                // pointer keeps them.
                if (lpwstrName != System.IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(lpwstrName);
                    lpwstrName = IntPtr.Zero;
                    vt = 0;
                    PROPID = 0;
                }
            }
        }

        /// <summary>
        /// P/Invoke declarations; both functions return the HRESULT as uint and fill
        /// propertySetStorage with the interface named by riid.
        /// </summary>
        public class ole32
        {
            /// <summary>
            /// Explicit 12-byte layout with the template-file string pointer at offset 8; the calls
            /// here take options as an IntPtr, and the constructor passes IntPtr.Zero.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Size = 12, CharSet = CharSet.Unicode)]
            public struct STGOptions
            {
                [FieldOffset(0)] private System.UInt16 usVersion;
                [FieldOffset(2)] private System.UInt16 reserved;
                [FieldOffset(4)] private System.UInt32 uiSectorSize;
                [FieldOffset(8), MarshalAs(UnmanagedType.LPWStr)] private string pwcsTemplateFile;
            }
            
            [DllImport("ole32.dll", 
                       CharSet = CharSet.Unicode)]
            public static extern uint StgCreateStorageEx(
                [MarshalAs(UnmanagedType.LPWStr)] string name, 
                int accessMode,
                int storageFileFormat, 
                int fileBuffering, 
                IntPtr options, 
                IntPtr reserved,
                ref Guid riid,
                [MarshalAs(UnmanagedType.Interface)] ref IPropertySetStorage propertySetStorage);

            [DllImport("ole32.dll", 
                       CharSet = CharSet.Unicode)]
            public static extern uint StgOpenStorageEx(
                [MarshalAs(UnmanagedType.LPWStr)] string name, 
                int accessMode,
                int storageFileFormat, 
                int fileBuffering, 
                IntPtr options, 
                IntPtr reserved,
                ref Guid riid,
                [MarshalAs(UnmanagedType.Interface)] ref IPropertySetStorage propertySetStorage);
        }

        // https://www.codeproject.com/articles/23673/use-ipropertysetstorage-interface-to-extract-docume
        [ComVisible(true)]
        [Guid("0000013A-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [ComImport]
        public interface IPropertySetStorage
        {
            /// <summary>
            /// Without PreserveSig, a failing HRESULT from Create surfaces as a COMException, which
            /// SetProperty's catch turns into LastError.
            /// </summary>
            uint Create(
                [In, MarshalAs(UnmanagedType.Struct)]
                ref Guid rfmtid,
                [In] IntPtr pclsid, // CLSID*
                [In] int grfFlags,
                [In] int grfMode,
                ref IPropertyStorage propertyStorage);

            /// <summary>
            /// PreserveSig keeps the raw HRESULT as the return value, which SetProperty tests to
            /// decide whether to fall back to Create.
            /// </summary>
            [PreserveSig]
            uint Open(
                [In, MarshalAs(UnmanagedType.Struct)]
                ref Guid rfmtid,
                [In] int grfMode,
                ref IPropertyStorage propertyStorage);
        }

        // https://www.codeproject.com/articles/23673/use-ipropertysetstorage-interface-to-extract-docume
        [Guid("00000138-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPropertyStorage
        {
            /// <summary>
            /// Calls are dispatched by vtable position, so members must stay in the native
            /// interface's order; reordering or dropping one would invoke the wrong native method.
            /// </summary>
            uint ReadMultiple(
                uint numProperties,
                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)]
                PropSpec[] propertySpecifications, 
                out PropVariant propertyValues);

            /// <summary>
            /// Takes a single PropSpec and PropVariant by reference, so numProperties must stay 1,
            /// as SetProperty passes it.
            /// </summary>
            [PreserveSig]
            uint WriteMultiple(
                uint numProperties, 
                [MarshalAs(UnmanagedType.Struct)]
                ref PropSpec propertySpecification, 
                ref PropVariant propertyValues, 
                int propIDNameFirst);

            // These hold the native vtable slots that come before Commit and Enum.
            uint DeleteMultiple(uint numProperties, IntPtr propertySpecifications);

            uint ReadPropertyNames(uint numProperties, IntPtr propIds, IntPtr names);

            uint WritePropertyNames(uint numProperties, IntPtr propIds, IntPtr names);

            uint DeletePropertyNames(uint numProperties, IntPtr propIds);

            /// <summary>
            /// Returns the raw HRESULT so SetProperty can release the set before throwing.
            /// </summary>
            [PreserveSig]
            uint Commit(int commitFlags); // int = STGC

            uint Revert();

            uint Enum(ref IEnumSTATPROPSTG enumStatProp);
        }

        // https://www.codeproject.com/articles/23673/use-ipropertysetstorage-interface-to-extract-docume
        [ComVisible(true)]
        [Guid("00000139-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [ComImport]
        public interface IEnumSTATPROPSTG
        {
            /// <summary>
            /// Fills up to celt entries into rgelt and writes the number actually fetched into the
            /// single element of pceltFetched.
            /// </summary>
            [PreserveSig]
            uint Next(int celt, // ULONG
                      [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
                      ref STATPROPSTG[] rgelt,
                      [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0, SizeConst = 1)]
                      int[] pceltFetched);

            [PreserveSig]
            int Skip(int celt); // ULONG

            [PreserveSig]
            UInt32 Reset();

            void Clone(out IEnumSTATPROPSTG ppenum);
        }

        /// <summary>
        /// Not readonly because the GUIDs are passed by ref to the COM calls, which C# does not
        /// allow for a static readonly field outside a static constructor.
        /// </summary>
        private static Guid IID_PropertySetStorage = new Guid("0000013A-0000-0000-C000-000000000046");
        private static Guid FMTID_SummaryProperties = new Guid("F29F85E0-4FF9-1068-AB91-08002B27B3D9");
        private static Guid FMTID_UserDefinedProperties = new Guid("D5CDD505-2E9C-101B-9397-08002B2CF9AE");

        private string _fileName = string.Empty;
        private IPropertySetStorage _propSetStorage = null;
        /// <summary>
        /// Saved by the constructor and written back by Dispose; stays 0 when the file did not
        /// exist.
        /// </summary>
        private FileAttributes _fileAttributes;
        private bool _disposed = false;
        /// <summary>
        /// Holds the message of the latest exception caught by the constructor, SetProperty or
        /// GetProperty; those methods report failures only here.
        /// </summary>
        private string LastError = string.Empty;

        public PropertyAccessor(String a_fileName)
        {
            try
            {
                _fileName = a_fileName;

                // A missing file leaves _propSetStorage null, so SetProperty then does nothing and
                // GetProperty returns null.
                if (System.IO.File.Exists(a_fileName))
                {
                    // save file attributes
                    _fileAttributes = System.IO.File.GetAttributes(_fileName);

                    // In the event that the file to be opened is set with 
                    // ReadOnly, needs to remove it for writing to the document properties.
                    System.IO.File.SetAttributes(_fileName, _fileAttributes & ~FileAttributes.ReadOnly);

                    // Opening with SHARE_EXCLUSIVE keeps the file locked until Dispose releases
                    // the storage; the ReadOnly bit cleared just above stays cleared even if this
                    // call fails.
                    uint hres = ole32.StgOpenStorageEx(a_fileName,
                                                       (int)STGM.READWRITE | (int)STGM.SHARE_EXCLUSIVE, // Required because of FILEAttributes.ReadOnly
                                                       (int)STGFMT.ANY,
                                                       (int)PROPSETFLAG.DEFAULT,
                                                       System.IntPtr.Zero,
                                                       System.IntPtr.Zero,
                                                       ref IID_PropertySetStorage,
                                                       ref _propSetStorage);

                    if (hres != (uint)HResults.S_OK)
                    {
                        Marshal.ThrowExceptionForHR((int)hres);
                    }
                }
            }
            catch (Exception e)
            {
                // Construction never throws; a failed open shows up only as a null storage and
                // this message.
                LastError = e.Message;
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releasing the storage first and then restoring attributes puts back the ReadOnly bit the
        /// constructor cleared. _disposed makes a second call skip all of this.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // release com object
                    if (_propSetStorage != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(_propSetStorage);
                    }

                    // release reference
                    _propSetStorage = null;

                    // attempt to restore read-only flag
                    try
                    {
                        // When the constructor never saw the file, this call throws and the empty
                        // catch swallows it.
                        System.IO.File.SetAttributes(_fileName, _fileAttributes);
                    }
                    catch { }
                }
            }

            _disposed = true;
        }



        /// <summary>
        /// Does nothing when no storage is open or the name is null or empty; any failure inside is
        /// stored in LastError rather than thrown.
        /// </summary>
        public void SetProperty(String a_property_name, Object a_value)
        {
            // test property name
            if (_propSetStorage != null && !(String.IsNullOrEmpty(a_property_name)))
            {
                try
                {
                    IPropertyStorage prop_storage = null;

                    // An existing user-defined property set is opened, so the properties already
                    // in it are kept. Only when there is none is it created.
                    uint hres = _propSetStorage.Open(ref FMTID_UserDefinedProperties, (int)STGM.READWRITE | (int)STGM.SHARE_EXCLUSIVE, ref prop_storage);
                    // After this fallback hres holds Create's result, so the check below covers
                    // failure of both paths.
                    if (hres != (uint)HResults.S_OK)
                        hres = _propSetStorage.Create(ref FMTID_UserDefinedProperties, System.IntPtr.Zero, (int)PROPSETFLAG.DEFAULT, (int)STGM.CREATE | (int)STGM.READWRITE | (int)STGM.SHARE_EXCLUSIVE, ref prop_storage);

                    if (hres != (uint)HResults.S_OK)
                    {
                        if (prop_storage != null)
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(prop_storage);
                        Marshal.ThrowExceptionForHR((int)hres);
                    }

                    PropSpec prop;
                    // using prop name
                    prop.ulKind = (int)PRSPEC.PRSPEC_LPWSTR;
                    // 
                    prop.Name_Or_ID = Marshal.StringToCoTaskMemUni(a_property_name);

                    // default zeroes the struct, so for a non-string value the property is written
                    // with type 0 and no buffer to free.
                    PropVariant prop_var = default(PropVariant);
                    prop_var.FromObject(a_value);

                    // New names receive IDs starting at PID_FIRST_USABLE (2); an existing name
                    // keeps its ID and gets the new value.
                    hres = prop_storage.WriteMultiple(1, ref prop, ref prop_var, (int)PID_ID.PID_FIRST_USABLE);
                    
                    // cleanup
                    prop.Free();
                    prop_var.Free();

                    // Both native buffers were freed before this check, so the failure path only
                    // has to release the property storage.
                    if (hres != (uint)HResults.S_OK)
                    {
                        if (prop_storage != null)
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(prop_storage);
                        Marshal.ThrowExceptionForHR((int)hres);
                    }

                    // STGC.DEFAULT (0) commits the write; on failure the set is released before
                    // the exception reaches the catch.
                    hres = prop_storage.Commit((int)STGC.DEFAULT);

                    if (hres != (uint)HResults.S_OK)
                    {
                        if (prop_storage != null)
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(prop_storage);
                        Marshal.ThrowExceptionForHR((int)hres);
                    }

                    // cleanup
                    if (prop_storage != null)
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(prop_storage);
                }
                catch (Exception e)
                {
                    LastError = e.Message;
                }
            }
        }

        /// <summary>
        /// Returns the string value of the named property, or null when the name is empty, the set
        /// or property cannot be read, the value is not a string, or any step throws.
        /// </summary>
        public Object GetProperty(String a_property_name)
        {
            // test property name
            if (!(String.IsNullOrEmpty(a_property_name)))
            {
                try
                {
                    IPropertyStorage prop_storage = null;

                    // Same exclusive read/write mode as SetProperty but with no Create fallback,
                    // so a file without a user-defined set fails here and the method returns null.
                    uint hres = _propSetStorage.Open(ref FMTID_UserDefinedProperties, (int)STGM.READWRITE | (int)STGM.SHARE_EXCLUSIVE, ref prop_storage);

                    if (hres != (uint)HResults.S_OK)
                    {
                        if (prop_storage != null)
                            Marshal.ReleaseComObject(prop_storage);
                        Marshal.ThrowExceptionForHR((int)hres);
                    }

                    // One-element arrays let ReadMultiple take the spec as an LPArray and write
                    // its out value directly into prop_vars[0].
                    PropSpec[] props = new PropSpec[1];
                    props[0].ulKind = (int)PRSPEC.PRSPEC_LPWSTR;
                    props[0].Name_Or_ID = Marshal.StringToCoTaskMemUni(a_property_name);

                    PropVariant[] prop_vars = new PropVariant[1];
                    prop_vars[0].variantType = 0x0;

                    hres = prop_storage.ReadMultiple(1, props, out prop_vars[0]);

                    Object val = null;

                    if (hres == (uint)HResults.S_OK)
                    {
                        // ToObject copies the string into managed memory before Free below
                        // releases the native buffer; reversing the two would read freed memory.
                        val = prop_vars[0].ToObject();
                    }

                    // cleanup
                    props[0].Free();
                    prop_vars[0].Free();

                    // Buffers are already freed, so a failed read only needs the storage released
                    // before throwing into the catch, which leaves the result null.
                    if (hres != (uint)HResults.S_OK)
                    {
                        if (prop_storage != null)
                            Marshal.ReleaseComObject(prop_storage);
                        Marshal.ThrowExceptionForHR((int)hres);
                    }

                    // cleanup
                    if (prop_storage != null)
                        Marshal.ReleaseComObject(prop_storage);

                    return val;
                }
                catch (Exception e)
                {
                    LastError = e.Message;
                }
            }
            return null;
        }
    }
}
