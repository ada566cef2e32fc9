/*
 * Gathers helpers for the control's WinForms and service code. ControlExtender runs delegates on a
 * control's UI thread. The caret helpers use Win32 edit messages to convert between a text box's
 * character index and a line and column, returned as a CharPoint. ParentWindow wraps a native
 * handle so a form can be shown owned by a host window. Utils also flattens exception chains,
 * looks up Field values by name, formats byte sizes, parses key:value strings, and works out which
 * items to add to or remove from a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms; 
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Diagnostics;
using beldeVan.PSTeamSecureService;
using System.Text.RegularExpressions;

namespace beldeVan
{
    /// <summary>
    /// Each method calls the delegate directly when already on the control's thread. Otherwise it
    /// uses Control.Invoke, which waits until the UI thread has run the delegate.
    /// </summary>
    public static class ControlExtender
    {
        // for calls with return value
        public static TRet InvokeFunc<TRet>(this Control c, Func<TRet> func)
        {
            if (c.InvokeRequired)
            {
                // Invoke returns object, so the cast converts the delegate's result back to TRet.
                return (TRet)c.Invoke(func);
            }
            else
            {
                return func();
            }
        }

        // for calls without return value
        public static void InvokeAction(this Control c, Action func)
        {
            if (c.InvokeRequired)
            {
                c.Invoke(func);
            }
            else
            {
                func();
            }
        }

        // for calls with one arg and without return value
        public static void InvokeAction<T1>(this Control c,
            Action<T1> func, T1 param1)
        {
            if (c.InvokeRequired)
            {
                // Arguments travel as an object array, in the order of the delegate's parameters.
                c.Invoke(func, new object[] { param1 });
            }
            else
            {
                func(param1);
            }
        }

        // for calls with two args and without return value
        public static void InvokeAction<T1, T2>(this Control c,
            Action<T1, T2> func, T1 param1, T2 param2)
        {
            if (c.InvokeRequired)
            {
                c.Invoke(func, new object[] { param1, param2 });
            }
            else
            {
                func(param1, param2);
            }
        }
    }
    /// <summary>
    /// Line and column pair for caret positions. GetCaretLCPosition fills it with 1-based numbers,
    /// while Empty holds zeros.
    /// </summary>
    public struct CharPoint
    {
        public static readonly CharPoint Empty;
        static CharPoint() { Empty = new CharPoint(); }

        public CharPoint(int line, int column) 
        {
            _line = line;
            _column = column;
        }

        public override string ToString() 
        {
            return "{Line=" + _line + ", Column=" + _column + "}";
        }

        private int _line;
        private int _column;
    }

    /// <summary>
    /// Adapts a raw window handle to IWin32Window so Activator.Show can pass a COM host's window as
    /// the owner of the view.
    /// </summary>
    public class ParentWindow : IWin32Window
    {
        public ParentWindow(IntPtr handle)
        {
            _handle = handle;
        }

        public IntPtr Handle
        {
            get
            {
                return _handle;
            }
        }
        protected IntPtr _handle;
    }

    public static class Utils
    {
        /// <summary>
        /// Win32 SendMessage with int parameters; each edit-control message below returns its
        /// answer as the int result.
        /// </summary>
        [DllImport("user32.dll",
            EntryPoint = "SendMessage",
            CallingConvention = CallingConvention.StdCall)]
        private static extern int SendMessage(
            HandleRef handle, uint msg, int wParam, int lParam);

        // specific to Win32
        private const uint EM_LINEINDEX = 187u;
        private const uint EM_LINEFROMCHAR = 201u;
        private const uint EM_GETSEL = 176u;
        private const uint EM_SETSEL = 177u;

        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]  
        public static void SetCaretPos(TextBoxBase control, int caretX, int caretY)
        {
            HandleRef v_handle = new HandleRef(control, control.Handle);
            int nIndex = Utils.SendMessage(v_handle, EM_LINEINDEX, caretY, 0) + caretX;
            Utils.SendMessage(v_handle, EM_SETSEL, nIndex, nIndex);
        }

        // specific to Win32
        public static CharPoint GetCaretLCPosition(TextBoxBase control)
        {
            CharPoint pt = CharPoint.Empty;
            HandleRef v_handle = new HandleRef(control, control.Handle);
            // Passing -1 to EM_LINEFROMCHAR here, and to EM_LINEINDEX below, makes both refer to
            // the line that holds the current selection.
            int lCurLine = Utils.SendMessage(v_handle, EM_LINEFROMCHAR, -1, 0);
            int nIndex   = Utils.SendMessage(v_handle, EM_GETSEL, 0, 0);
            // EM_GETSEL packs the selection start in the low word and the end in the high word.
            // The mask keeps only the start, so an index above 65535 wraps.
            nIndex = nIndex & 0xffff;
            int nBeginIdx = Utils.SendMessage(v_handle, EM_LINEINDEX, -1, 0);
            int nColumn = nIndex - nBeginIdx;
            // Both values are made 1-based. A selection start of 35, on line index 1 that begins
            // at 30, yields {Line=2, Column=6}.
            pt = new CharPoint(lCurLine + 1, nColumn + 1);
            return pt;
        }

        /// <summary>Returns string representation of exception </summary>
        public static string GetExceptionMessage(Exception ex)
        {
            // Walks the InnerException chain from the outermost exception, joining the non-empty
            // messages with newlines; a null exception gives an empty string.
            StringBuilder buf = new StringBuilder();
            while (ex != null)
            {
                if (String.IsNullOrEmpty(ex.Message) == false)
                {
                    if (buf.Length > 0)
                    {
                        buf.Append("\n");
                    }
                    buf.Append(ex.Message);
                }
                ex = ex.InnerException;
            }
            return buf.ToString();
        }

        /// <summary>Returns string representation of exception in brief form</summary>
        public static string GetExceptionMessageBrief(Exception ex)
        {
            // Returns the first non-empty message along the chain, outermost first, or
            // String.Empty when none has one.
            while (ex != null)
            {
                if (String.IsNullOrEmpty(ex.Message) == false)
                {
                    return ex.Message;
                }
                ex = ex.InnerException;
            }
            return String.Empty;
        }


        /// <summary>
        /// Returns the named field's value as text, or an empty string when the field is missing or
        /// its value is null.
        /// </summary>
        public static String GetFieldValueString(this Field[] a_fields, string a_fieldName)
        {
            string result = string.Empty;
            object val = GetFieldValue(a_fields, a_fieldName);
            if (val != null)
            {
                if (val.GetType() != typeof(string))
                {
                    // A value that arrives as an XmlNode array of exactly two nodes yields the
                    // second node's Value. Any other array length falls through to ToString, which
                    // gives the array's type name.
                    if (val.GetType() == typeof(XmlNode[]))
                    {
                        XmlNode[] nodes = val as XmlNode[];
                        if( nodes.Length == 2)
                        {
                            return nodes[1].Value;
                        }
                    }
                }
                result = val.ToString();
            }
            return result;
        }
        
        /// <summary>
        /// Matches names without regard to case by lower-casing both sides; a null or empty name,
        /// or a null array, gives null.
        /// </summary>
        public static object GetFieldValue(this Field[] a_fields, string a_fieldName)
        {
            if (!String.IsNullOrEmpty(a_fieldName) && a_fields != null)
            {
                int iter = a_fields.Length;
                string fieldNameLC = a_fieldName.ToLower();
                // The scan runs from the last element backwards, so when two fields share a name
                // the later one wins.
                while (iter-- > 0)
                {
                    if (String.Compare(fieldNameLC, a_fields[iter].Name.ToLower()) == 0)
                    {
                        return a_fields[iter].Val;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Formats a byte count with one decimal in the largest unit of 1024 that fits. For
        /// example, 1536 gives 1 whole Kb plus 512/1024 and prints "1.5Kb", while 800 stays "800b".
        /// </summary>
        public static string SizeInfo(long a_size)
        {
            long scaleBase = 1073741824L; // Gb
            long result = a_size / scaleBase;
            if (result > 0)
            {
                // The F1 format uses the current culture's decimal separator.
                return String.Format("{0:F1}Gb", result + ((double)(a_size % scaleBase) / ((double)scaleBase)));
            }

            // Each shift divides the scale by 1024, stepping from Gb to Mb to Kb.
            scaleBase >>= 10;
            result = a_size / scaleBase;

            if (result > 0)
            {
                return String.Format("{0:F1}Mb", result + ((double)(a_size % scaleBase) / ((double)scaleBase)));
            }


            scaleBase >>= 10;
            result = a_size / scaleBase;

            if (result > 0)
            {
                return String.Format("{0:F1}Kb", result + ((double)(a_size % scaleBase) / ((double)scaleBase)));
            }
            // Sizes under 1024 print as raw bytes, and so does any negative size, since none of
            // its quotients is positive: -2048 prints "-2048b".
            return String.Format("{0}b", a_size);
        }
        /// <summary>
        /// Splits a string of key:value pairs separated by semicolons into a dictionary whose keys
        /// ignore case; null or empty input gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> ParsePSTeamIDProperty( string a_propVal )
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // parse for string of format: "lockerId:"XYZ"; loginId:"ABC"; "
            if (!String.IsNullOrEmpty(a_propVal))
            {
                // The key is a run with no whitespace or colons, the value is everything up to the
                // next semicolon, and trailing semicolons are consumed. Spaces after the colon are
                // skipped, but quotes and spaces before the semicolon stay in the value, so
                // lockerId:"XYZ"; yields "XYZ" with its quote marks.
                Regex re = new Regex(@"([^\s:]+)\s*:\s*([^;]*);*", RegexOptions.Compiled | RegexOptions.Singleline);
                Match match = re.Match(a_propVal);
                while (match.Success)
                {
                    if (match.Groups.Count == 3)
                    {
                        // A repeated key, in any letter case, overwrites the earlier value.
                        result[match.Groups[1].Value] = match.Groups[2].Value;
                    }
                    match = match.NextMatch();
                }
            }
            return result;
        }
        /**
         * Processes changes in the list
         * */
        public static bool ComposeLists(string[] a_mainList, string[] a_newList, out string[] a_removeFromMainList, out string[] a_addToMainList)
        {
            // Compares a current list with a desired one. a_removeFromMainList receives main items
            // that are absent from the new list, and a_addToMainList receives new items that are
            // absent from main, matching without regard to case. The result is true when either
            // output is non-empty.
            Dictionary<string, string> removeFromMainList = new Dictionary<string, string>();
            Dictionary<string, string> addToMainList = new Dictionary<string, string>();
            if (a_newList != null)
            {
                for (int i = 0; i < a_newList.Length; i++)
                {
                    // Keying by value collapses exact duplicates in the new list; these keys are
                    // still case-sensitive.
                    addToMainList[a_newList[i]] = a_newList[i];
                }
            }

            if (a_mainList != null)
            {
                if (a_newList == null)
                {
                    // With no new list, every main item is removed and true is returned, even when
                    // the main list is empty.
                    a_removeFromMainList = a_mainList;
                    a_addToMainList = new string[0];
                    return true;
                }
                // For example, main ["a","b"] with new ["B","c"] gives removals ["a"] and
                // additions ["c"], since "b" matches "B" regardless of case.
                for (int i = 0; i < a_mainList.Length; i++)
                {
                    bool bFound = false;
                    foreach (string key in addToMainList.Keys)
                    {
                        bFound = false;
                        if (String.Compare(a_mainList[i], key, true) == 0)
                        {
                            bFound = true;
                            // Removing a key while enumerating Keys works only because the loop
                            // breaks straight after. The removed key also cannot match a later
                            // main item.
                            addToMainList.Remove(key);
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        removeFromMainList[a_mainList[i]] = a_mainList[i];
                    }
                }
            }
            else
            {
                // no main list
                if (a_newList != null)
                {
                    // With only a new list, it is returned unchanged as the additions, duplicates
                    // included.
                    a_removeFromMainList = new string[0];
                    a_addToMainList = a_newList;
                    return true;
                }
            }
            // When both lists are null, this path produces two empty arrays and returns false.
            a_removeFromMainList = new string[removeFromMainList.Count];
            a_addToMainList = new string[addToMainList.Count];

            if (removeFromMainList.Count > 0)
            {
                removeFromMainList.Keys.CopyTo(a_removeFromMainList, 0);
            }
            if (addToMainList.Count > 0)
            {
                addToMainList.Keys.CopyTo(a_addToMainList, 0);
            }
            return a_removeFromMainList.Length > 0 || a_addToMainList.Length > 0;
        }

        /// <summary>
        /// Builds one line with the executing assembly's name, its assembly version, and the file
        /// version read from its file on disk.
        /// </summary>
        public static string GetVersionString()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            return assembly.GetName().Name + " Version:" + assembly.GetName().Version.ToString() + " File Version:" + myFileVersionInfo.FileVersion.ToString();        
        }
    }
}
