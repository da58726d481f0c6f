/*
 * Maps .NET exception type names found inside free text to fixed numeric codes, short descriptions
 * and reference links. One shared instance is built when the type is first initialized, and its
 * Setup fills two dictionaries: one from a type-name key to a code, and one from that code to an
 * ExceptionEntry holding a description and a link. AppendExceptionDescription then searches the
 * given text for any key and skips a key that sits inside a longer key also present. It returns
 * the chosen code and description as one string, plus the link, through out parameters. After
 * Setup, nothing in the class writes to either dictionary; every later call only reads them.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Only one instance exists, because the constructor is private and the static field builds it,
    /// so callers reach the lookup through Instance. The instance is built from a static field
    /// initializer, so a failure inside Setup surfaces as a TypeInitializationException on first
    /// access to Instance. One such failure is Dictionary.Add throwing ArgumentException on a
    /// repeated name or code. After that the type stays unusable for the rest of the application
    /// domain.
    /// </summary>
    public class ExceptionHelper
    {
        /// <summary>
        /// Created by the runtime during type initialization, before Instance is first read. The
        /// runtime runs a type's initializer once, even when several threads touch the type at the
        /// same moment, so Setup runs once and both dictionaries are filled a single time.
        /// </summary>
        private static readonly ExceptionHelper _instance = new ExceptionHelper();
        /// <summary>
        /// Maps a type-name key to its numeric code. Matching in AppendExceptionDescription does
        /// not use this dictionary's hashed lookup. It walks every key and tests it against the
        /// text with string.Contains, which is ordinal and case-sensitive, so the key's spelling
        /// must appear in the text exactly.
        /// </summary>
        private Dictionary<string, int> _exceptionCodes;
        /// <summary>
        /// Second half of a two-step lookup: the name leads to a code in the other map, and the
        /// code leads to an entry here. A key whose code has no entry here is passed over by the
        /// search, because its ContainsKey test fails, so both Add calls of a pair in Setup must
        /// use the same number.
        /// </summary>
        private Dictionary<int, ExceptionEntry> _exceptionDescriptions;

        /// <summary>
        /// Always returns the one instance built by the static initializer; once the type has
        /// initialized, this is never null.
        /// </summary>
        public static ExceptionHelper Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Private, so no code outside the class can make a second instance. The static field is
        /// assigned only after this constructor returns, so callers of Instance never see the
        /// dictionaries half filled.
        /// </summary>
        private ExceptionHelper()
        {
            Setup();
        }

        /// <summary>
        /// Searches message for an acceptable key and, on success, sets exception to the code, a
        /// colon and a space, then the description, and sets link to the entry's link. Example: for
        /// the text "System.DivideByZeroException: Attempted to divide by zero." the key
        /// System.DivideByZeroException occurs and code 1013 has an entry. No longer key containing
        /// that name appears, so exception becomes "1013: The exception that is thrown when there
        /// is an attempt to divide an integral or decimal value by zero." and the result is true.
        /// With no acceptable key, both outputs are empty and the result is false.
        /// </summary>
        public bool AppendExceptionDescription(string message, out string exception, out string link)
        {
            // Becomes true only when the loop reaches its assignment block, so the return value
            // reports whether both outputs were filled from an entry.
            bool found = false;

            // Both out parameters are assigned before the try block, so they hold empty strings on
            // every path that finds no match, including the path where an exception is caught. The
            // compiler also requires every out parameter to be assigned before the method can
            // return.
            exception = string.Empty;
            link = string.Empty;

            // The try block turns any failure during the search into a false result instead of
            // letting it reach the caller. A null message is one such case: calling Contains on it
            // throws NullReferenceException at the first key, the catch block runs, and the method
            // returns false with both outputs still empty.
            try
            {
                // When the text holds more than one known name, the key enumerated first wins, not
                // the name that comes first in the text. Dictionary does not define its
                // enumeration order, so which of several matching keys wins should not be relied
                // on. A key that is part of a longer key also found in the text is skipped, so
                // text naming ModuleLoadExceptionHandlerException yields code 1192, not the 1100 of
                // the shorter ModuleLoadException.
                foreach (KeyValuePair<string, int> entry in _exceptionCodes)
                {
                    // Three tests joined with &&, so each runs only when the ones before it pass.
                    // First, the key must occur in the text as an ordinal, case-sensitive
                    // substring, so "system.io.ioexception" in lower case finds nothing. Second,
                    // the key's code must have an entry. Third, no longer key containing this key
                    // may also occur in the text. The third test walks all keys, but only for keys
                    // that already passed the first two, so most keys cost one Contains call each.
                    if (message.Contains(entry.Key) && _exceptionDescriptions.ContainsKey(entry.Value) &&
                        !_exceptionCodes.Keys.Any(k => k.Length > entry.Key.Length && k.Contains(entry.Key) && message.Contains(k)))
                    {
                        // The output is built as the code's decimal digits, then ": ", then the
                        // description. Every code added in Setup has four digits, so the prefix is
                        // always four digits followed by that separator. Several codes share
                        // identical description text, for example 1152 through 1156, so only this
                        // prefix tells such results apart.
                        exception = entry.Value.ToString() + ": " + _exceptionDescriptions[entry.Value].Message;
                        // Taken from the same entry as the description, so the two outputs always
                        // describe the same code.
                        link = _exceptionDescriptions[entry.Value].Link;
                        found = true;
                        // Leaving the loop here keeps the first accepted pair. Without the break,
                        // a later accepted key would overwrite both outputs, and the result would
                        // come from the last accepted key instead.
                        break;
                    }
                }
            }
            catch(Exception ex)
            {                
                // The caught exception goes to the application logger and is not rethrown, so a
                // caller learns of the failure only through the false result and the empty
                // outputs.
                Logging.ApplicationLogger.LogError("", ex);
            }            
            
            // True only when a key passed all three tests. The exception output then always begins
            // with that key's code, and the link output comes from the same entry.
            return found;
        }

        /// <summary>
        /// Fills both dictionaries with one pair of Add calls per exception type. The first call
        /// maps the type-name key to a code, and the second maps that code to its description and
        /// link. Dictionary.Add throws ArgumentException on a repeated key, so a name or code used
        /// twice stops construction of the instance. Codes rise from 1001 to 1193 in the order they
        /// are added, so a new pair takes the next unused number.
        /// </summary>
        private void Setup()
        {
            #region Exception Code Dictionary Setup

            // Each Setup call builds new dictionaries rather than adding to existing ones. Only
            // the constructor calls it, so the single instance fills them exactly once.
            _exceptionCodes = new Dictionary<string, int>();

            _exceptionDescriptions = new Dictionary<int, ExceptionEntry>();
            
            
            
            // Keys carry the full namespace, so only text that spells out
            // System.AccessViolationException matches this pair. Text naming just
            // AccessViolationException, without the namespace, contains no key here and gets no
            // code.
            _exceptionCodes.Add("System.AccessViolationException", 1001);
            // The description becomes the text after the code prefix in the lookup's first output,
            // and the link is returned unchanged as the second.
            _exceptionDescriptions.Add(1001, new ExceptionEntry("The exception that is thrown when there is an attempt to read or write protected memory.", "http://msdn.microsoft.com/en-us/library/system.accessviolationexception.aspx "));

            _exceptionCodes.Add("System.AppDomainUnloadedException", 1002);
            _exceptionDescriptions.Add(1002, new ExceptionEntry("The exception that is thrown when an attempt is made to access an unloaded application domain.", "http://msdn.microsoft.com/en-us/library/system.appdomainunloadedexception.aspx"));

            _exceptionCodes.Add("System.ApplicationException", 1003);
            _exceptionDescriptions.Add(1003, new ExceptionEntry("The exception that is thrown when a non-fatal application error occurs.","http://msdn.microsoft.com/en-us/library/system.applicationexception.aspx"));

            // Text naming System.ArgumentNullException or System.ArgumentOutOfRangeException does
            // not contain this key, because the characters after System.Argument differ. Those
            // names therefore reach their own codes, 1005 and 1006, rather than 1004.
            _exceptionCodes.Add("System.ArgumentException", 1004);
            _exceptionDescriptions.Add(1004, new ExceptionEntry("The exception that is thrown when one of the arguments provided to a method is not valid.", "http://msdn.microsoft.com/en-us/library/system.argumentexception.aspx"));

            _exceptionCodes.Add("System.ArgumentNullException", 1005);
            _exceptionDescriptions.Add(1005, new ExceptionEntry("The exception that is thrown when a null reference (Nothing in Visual Basic) is passed to a method that does not accept it as a valid argument.", "http://msdn.microsoft.com/en-us/library/system.argumentnullexception.aspx"));

            _exceptionCodes.Add("System.ArgumentOutOfRangeException", 1006);
            _exceptionDescriptions.Add(1006, new ExceptionEntry("The exception that is thrown when the value of an argument is outside the allowable range of values as defined by the invoked method.", "http://msdn.microsoft.com/en-us/library/system.argumentoutofrangeexception.aspx"));

            // A code is chosen by the name written in the text, not by any type relationship. Text
            // naming System.DivideByZeroException gets 1013 and never this 1007, because the
            // lookup compares strings only.
            _exceptionCodes.Add("System.ArithmeticException", 1007);
            _exceptionDescriptions.Add(1007, new ExceptionEntry("The exception that is thrown for errors in an arithmetic, casting, or conversion operation.", "http://msdn.microsoft.com/en-us/library/system.arithmeticexception.aspx"));

            _exceptionCodes.Add("System.ArrayTypeMismatchException", 1008);
            _exceptionDescriptions.Add(1008, new ExceptionEntry("The exception that is thrown when an attempt is made to store an element of the wrong type within an array.", "http://msdn.microsoft.com/en-us/library/system.arraytypemismatchexception.aspx"));

            _exceptionCodes.Add("System.BadImageFormatException", 1009);
            _exceptionDescriptions.Add(1009, new ExceptionEntry("The exception that is thrown when the file image of a DLL or an executable program is invalid.", "http://msdn.microsoft.com/en-us/library/system.badimageformatexception.aspx"));

            _exceptionCodes.Add("System.CannotUnloadAppDomainException", 1010);
            _exceptionDescriptions.Add(1010, new ExceptionEntry("The exception that is thrown when an attempt to unload an application domain fails.", "http://msdn.microsoft.com/en-us/library/system.cannotunloadappdomainexception.aspx"));

            _exceptionCodes.Add("System.ContextMarshalException", 1011);
            _exceptionDescriptions.Add(1011, new ExceptionEntry("The exception that is thrown when an attempt to marshal an object across a context boundary fails.", "http://msdn.microsoft.com/en-us/library/system.contextmarshalexception.aspx"));

            _exceptionCodes.Add("System.DataMisalignedException", 1012);
            _exceptionDescriptions.Add(1012, new ExceptionEntry("The exception that is thrown when a unit of data is read from or written to an address that is not a multiple of the data size. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.datamisalignedexception.aspx"));

            _exceptionCodes.Add("System.DivideByZeroException", 1013);
            _exceptionDescriptions.Add(1013, new ExceptionEntry("The exception that is thrown when there is an attempt to divide an integral or decimal value by zero.", "http://msdn.microsoft.com/en-us/library/system.dividebyzeroexception.aspx"));

            _exceptionCodes.Add("System.DllNotFoundException", 1014);
            _exceptionDescriptions.Add(1014, new ExceptionEntry("The exception that is thrown when a DLL specified in a DLL import cannot be found.", "http://msdn.microsoft.com/en-us/library/system.dllnotfoundexception.aspx"));

            _exceptionCodes.Add("System.DuplicateWaitObjectException", 1015);
            _exceptionDescriptions.Add(1015, new ExceptionEntry("The exception that is thrown when an object appears more than once in an array of synchronization objects.", "http://msdn.microsoft.com/en-us/library/system.duplicatewaitobjectexception.aspx"));

            _exceptionCodes.Add("System.EntryPointNotFoundException", 1016);
            _exceptionDescriptions.Add(1016, new ExceptionEntry("The exception that is thrown when an attempt to load a class fails due to the absence of an entry method.", "http://msdn.microsoft.com/en-us/library/system.entrypointnotfoundexception.aspx"));

            _exceptionCodes.Add("System.ExecutionEngineException", 1017);
            _exceptionDescriptions.Add(1017, new ExceptionEntry("The exception that is thrown when there is an internal error in the execution engine of the common language runtime. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.executionengineexception.aspx"));

            _exceptionCodes.Add("System.FieldAccessException", 1018);
            _exceptionDescriptions.Add(1018, new ExceptionEntry("The exception that is thrown when there is an invalid attempt to access a private or protected field inside a class.", "http://msdn.microsoft.com/en-us/library/system.fieldaccessexception.aspx"));

            _exceptionCodes.Add("System.FormatException", 1019);
            _exceptionDescriptions.Add(1019, new ExceptionEntry("The exception that is thrown when the format of an argument does not meet the parameter specifications of the invoked method.", "http://msdn.microsoft.com/en-us/library/system.formatexception.aspx"));

            _exceptionCodes.Add("System.IndexOutOfRangeException", 1020);
            _exceptionDescriptions.Add(1020, new ExceptionEntry("The exception that is thrown when an attempt is made to access an element of an array with an index that is outside the bounds of the array. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.indexoutofrangeexception.aspx"));

            _exceptionCodes.Add("System.InsufficientMemoryException", 1021);
            _exceptionDescriptions.Add(1021, new ExceptionEntry("The exception that is thrown when a check for sufficient available memory fails. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.insufficientmemoryexception.aspx"));

            _exceptionCodes.Add("System.InvalidCastException", 1022);
            _exceptionDescriptions.Add(1022, new ExceptionEntry("The exception that is thrown for invalid casting or explicit conversion.", "http://msdn.microsoft.com/en-us/library/system.invalidcastexception.aspx"));

            _exceptionCodes.Add("System.InvalidOperationException", 1023);
            _exceptionDescriptions.Add(1023, new ExceptionEntry("The exception that is thrown when a method call is invalid for the object’s current state.", "http://msdn.microsoft.com/en-us/library/system.invalidoperationexception.aspx"));

            _exceptionCodes.Add("System.InvalidProgramException", 1024);
            _exceptionDescriptions.Add(1024, new ExceptionEntry("The exception that is thrown when a program contains invalid Microsoft intermediate language (MSIL) or metadata. Generally this indicates a bug in the compiler that generated the program.", "http://msdn.microsoft.com/en-us/library/system.invalidprogramexception.aspx"));

            _exceptionCodes.Add("System.MemberAccessException", 1025);
            _exceptionDescriptions.Add(1025, new ExceptionEntry("The exception that is thrown when an attempt to access a class member fails.", "http://msdn.microsoft.com/en-us/library/system.memberaccessexception.aspx"));

            _exceptionCodes.Add("System.MethodAccessException", 1026);
            _exceptionDescriptions.Add(1026, new ExceptionEntry("The exception that is thrown when there is an invalid attempt to access a private or protected method inside a class.", "http://msdn.microsoft.com/en-us/library/system.methodaccessexception.aspx"));

            _exceptionCodes.Add("System.MissingFieldException", 1027);
            _exceptionDescriptions.Add(1027, new ExceptionEntry("The exception that is thrown when there is an attempt to dynamically access a field that does not exist.", "http://msdn.microsoft.com/en-us/library/system.missingfieldexception.aspx"));

            // System.MissingFieldException and System.MissingMethodException do not contain this
            // key, since Field or Method stands where Member is. Each of the three Missing names
            // therefore maps to its own code, 1027, 1028 or 1029.
            _exceptionCodes.Add("System.MissingMemberException", 1028);
            _exceptionDescriptions.Add(1028, new ExceptionEntry("The exception that is thrown when there is an attempt to dynamically access a class member that does not exist.", "http://msdn.microsoft.com/en-us/library/system.missingmemberexception.aspx"));

            _exceptionCodes.Add("System.MissingMethodException", 1029);
            _exceptionDescriptions.Add(1029, new ExceptionEntry("The exception that is thrown when there is an attempt to dynamically access a method that does not exist.", "http://msdn.microsoft.com/en-us/library/system.missingmethodexception.aspx"));

            _exceptionCodes.Add("System.MulticastNotSupportedException", 1030);
            _exceptionDescriptions.Add(1030, new ExceptionEntry("The exception that is thrown when there is an attempt to combine two delegates based on the type instead of the type. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.multicastnotsupportedexception.aspx"));

            _exceptionCodes.Add("System.NotFiniteNumberException", 1031);
            _exceptionDescriptions.Add(1031, new ExceptionEntry("The exception that is thrown when a floating-point value is positive infinity, negative infinity, or Not-a-Number (NaN).", "http://msdn.microsoft.com/en-us/library/system.notfinitenumberexception.aspx"));

            _exceptionCodes.Add("System.NotImplementedException", 1032);
            _exceptionDescriptions.Add(1032, new ExceptionEntry("The exception that is thrown when a requested method or operation is not implemented.", "http://msdn.microsoft.com/en-us/library/system.notimplementedexception.aspx"));

            // Text naming System.PlatformNotSupportedException does not contain this key, because
            // Platform stands right after System. there, so that text gets 1039 and not 1033.
            _exceptionCodes.Add("System.NotSupportedException", 1033);
            _exceptionDescriptions.Add(1033, new ExceptionEntry("The exception that is thrown when an invoked method is not supported, or when there is an attempt to read, seek, or write to a stream that does not support the invoked functionality.", "http://msdn.microsoft.com/en-us/library/system.notsupportedexception.aspx"));

            _exceptionCodes.Add("System.NullReferenceException", 1034);
            _exceptionDescriptions.Add(1034, new ExceptionEntry("The exception that is thrown when there is an attempt to dereference a null object reference.", "http://msdn.microsoft.com/en-us/library/system.nullreferenceexception.aspx"));

            _exceptionCodes.Add("System.ObjectDisposedException", 1035);
            _exceptionDescriptions.Add(1035, new ExceptionEntry("The exception that is thrown when an operation is performed on a disposed object.", "http://msdn.microsoft.com/en-us/library/system.objectdisposedexception.aspx"));

            _exceptionCodes.Add("System.OperationCanceledException", 1036);
            _exceptionDescriptions.Add(1036, new ExceptionEntry("The exception that is thrown in a thread upon cancellation of an operation that the thread was executing.", "http://msdn.microsoft.com/en-us/library/system.operationcanceledexception.aspx"));

            _exceptionCodes.Add("System.OutOfMemoryException", 1037);
            _exceptionDescriptions.Add(1037, new ExceptionEntry("The exception that is thrown when there is not enough memory to continue the execution of a program.", "http://msdn.microsoft.com/en-us/library/system.outofmemoryexception.aspx"));

            _exceptionCodes.Add("System.OverflowException", 1038);
            _exceptionDescriptions.Add(1038, new ExceptionEntry("The exception that is thrown when an arithmetic, casting, or conversion operation in a checked context results in an overflow.", "http://msdn.microsoft.com/en-us/library/system.overflowexception.aspx"));

            _exceptionCodes.Add("System.PlatformNotSupportedException", 1039);
            _exceptionDescriptions.Add(1039, new ExceptionEntry("The exception that is thrown when a feature does not run on a particular platform.", "http://msdn.microsoft.com/en-us/library/system.platformnotsupportedexception.aspx"));

            _exceptionCodes.Add("System.RankException", 1040);
            _exceptionDescriptions.Add(1040, new ExceptionEntry("The exception that is thrown when an array with the wrong number of dimensions is passed to a method.", "http://msdn.microsoft.com/en-us/library/system.rankexception.aspx"));

            _exceptionCodes.Add("System.StackOverflowException", 1041);
            _exceptionDescriptions.Add(1041, new ExceptionEntry("The exception that is thrown when the execution stack overflows because it contains too many nested method calls. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.stackoverflowexception.aspx"));

            // No key exists for System.Exception itself. Text naming only System.Exception, with
            // no other listed name, gets no code, and this pair matches only text that contains
            // System.SystemException.
            _exceptionCodes.Add("System.SystemException", 1042);
            _exceptionDescriptions.Add(1042, new ExceptionEntry("Defines the base class for predefined exceptions in the namespace.", "http://msdn.microsoft.com/en-us/library/system.systemexception.aspx"));

            // Text naming System.ServiceProcess.TimeoutException does not contain this key, since
            // Process. rather than System. stands before TimeoutException there. That text gets
            // 1138 from the later key, and the longer-key test never has to separate the two.
            _exceptionCodes.Add("System.TimeoutException", 1043);
            _exceptionDescriptions.Add(1043, new ExceptionEntry("The exception that is thrown when the time allotted for a process or operation has expired.", "http://msdn.microsoft.com/en-us/library/system.timeoutexception.aspx"));

            // The runtime raises this type if Setup itself throws while the static instance is
            // being built. It would then reach whoever first reads Instance, not this lookup.
            _exceptionCodes.Add("System.TypeInitializationException", 1044);
            _exceptionDescriptions.Add(1044, new ExceptionEntry("The exception that is thrown as a wrapper around the exception thrown by the class initializer. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.typeinitializationexception.aspx"));

            _exceptionCodes.Add("System.TypeLoadException", 1045);
            _exceptionDescriptions.Add(1045, new ExceptionEntry("The exception that is thrown when type-loading failures occur.", "http://msdn.microsoft.com/en-us/library/system.typeloadexception.aspx"));

            _exceptionCodes.Add("System.TypeUnloadedException", 1046);
            _exceptionDescriptions.Add(1046, new ExceptionEntry("The exception that is thrown when there is an attempt to access an unloaded class.", "http://msdn.microsoft.com/en-us/library/system.typeunloadedexception.aspx"));

            _exceptionCodes.Add("System.UnauthorizedAccessException", 1047);
            _exceptionDescriptions.Add(1047, new ExceptionEntry("The exception that is thrown when the operating system denies access because of an I/O error or a specific type of security error.", "http://msdn.microsoft.com/en-us/library/system.unauthorizedaccessexception.aspx"));

            // This is also what the dictionary indexers in the lookup would throw for a missing
            // code. The lookup avoids that by testing ContainsKey before it reads the entry.
            _exceptionCodes.Add("System.Collections.Generic.KeyNotFoundException", 1048);
            _exceptionDescriptions.Add(1048, new ExceptionEntry("The exception that is thrown when the key specified for accessing an element in a collection does not match any key in the collection.", "http://msdn.microsoft.com/en-us/library/system.collections.generic.keynotfoundexception.aspx"));

            _exceptionCodes.Add("System.IO.DirectoryNotFoundException", 1049);
            _exceptionDescriptions.Add(1049, new ExceptionEntry("The exception that is thrown when part of a file or directory cannot be found.", "http://msdn.microsoft.com/en-us/library/system.io.directorynotfoundexception.aspx"));

            _exceptionCodes.Add("System.IO.DriveNotFoundException", 1050);
            _exceptionDescriptions.Add(1050, new ExceptionEntry("The exception that is thrown when trying to access a drive or share that is not available.", "http://msdn.microsoft.com/en-us/library/system.io.drivenotfoundexception.aspx"));

            _exceptionCodes.Add("System.IO.EndOfStreamException", 1051);
            _exceptionDescriptions.Add(1051, new ExceptionEntry("The exception that is thrown when reading is attempted past the end of a stream.", "http://msdn.microsoft.com/en-us/library/system.io.endofstreamexception.aspx"));

            _exceptionCodes.Add("System.IO.FileLoadException", 1052);
            _exceptionDescriptions.Add(1052, new ExceptionEntry("The exception that is thrown when a managed assembly is found but cannot be loaded.", "http://msdn.microsoft.com/en-us/library/system.io.fileloadexception.aspx"));

            _exceptionCodes.Add("System.IO.FileNotFoundException", 1053);
            _exceptionDescriptions.Add(1053, new ExceptionEntry("The exception that is thrown when an attempt to access a file that does not exist on disk fails.", "http://msdn.microsoft.com/en-us/library/system.io.filenotfoundexception.aspx"));

            // System.IO.IOException and System.IO.FileNotFoundException are separate keys, and
            // neither contains the other. Text holding both names therefore has two acceptable
            // keys, and the longer-key test does not choose between them.
            _exceptionCodes.Add("System.IO.IOException", 1054);
            _exceptionDescriptions.Add(1054, new ExceptionEntry("The exception that is thrown when an I/O error occurs.", "http://msdn.microsoft.com/en-us/library/system.io.ioexception.aspx"));

            _exceptionCodes.Add("System.IO.PathTooLongException", 1055);
            _exceptionDescriptions.Add(1055, new ExceptionEntry("The exception that is thrown when a pathname or filename is longer than the system-defined maximum length.", "http://msdn.microsoft.com/en-us/library/system.io.pathtoolongexception.aspx"));

            _exceptionCodes.Add("System.IO.IsolatedStorage.IsolatedStorageException", 1056);
            _exceptionDescriptions.Add(1056, new ExceptionEntry("The exception that is thrown when an operation in isolated storage fails.", "http://msdn.microsoft.com/en-us/library/system.io.isolatedstorage.isolatedstorageexception.aspx"));

            _exceptionCodes.Add("System.Reflection.AmbiguousMatchException", 1057);
            _exceptionDescriptions.Add(1057, new ExceptionEntry("The exception that is thrown when binding to a member results in more than one member matching the binding criteria. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.reflection.ambiguousmatchexception.aspx"));

            _exceptionCodes.Add("System.Reflection.CustomAttributeFormatException", 1058);
            _exceptionDescriptions.Add(1058, new ExceptionEntry("The exception that is thrown when the binary format of a custom attribute is invalid.", "http://msdn.microsoft.com/en-us/library/system.reflection.customattributeformatexception.aspx"));

            _exceptionCodes.Add("System.Reflection.InvalidFilterCriteriaException", 1059);
            _exceptionDescriptions.Add(1059, new ExceptionEntry("The exception that is thrown in when the filter criteria is not valid for the type of filter you are using.", "http://msdn.microsoft.com/en-us/library/system.reflection.invalidfiltercriteriaexception.aspx"));

            // This name contains TypeLoadException but not System.TypeLoadException, so text
            // naming this type never matches key 1045 through this name. The namespace prefix in
            // each key keeps such names apart.
            _exceptionCodes.Add("System.Reflection.ReflectionTypeLoadException", 1060);
            _exceptionDescriptions.Add(1060, new ExceptionEntry("The exception that is thrown by the method if any of the classes in a module cannot be loaded. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.reflection.reflectiontypeloadexception.aspx"));

            _exceptionCodes.Add("System.Reflection.TargetException", 1061);
            _exceptionDescriptions.Add(1061, new ExceptionEntry("Represents the exception that is thrown when an attempt is made to invoke an invalid target.", "http://msdn.microsoft.com/en-us/library/system.reflection.targetexception.aspx"));

            // Text naming this type does not contain the key System.Reflection.TargetException,
            // since Invocation separates Target from Exception here. That text gets 1062, not
            // 1061.
            _exceptionCodes.Add("System.Reflection.TargetInvocationException", 1062);
            _exceptionDescriptions.Add(1062, new ExceptionEntry("The exception that is thrown by methods invoked through reflection. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.reflection.targetinvocationexception.aspx"));

            _exceptionCodes.Add("System.Reflection.TargetParameterCountException", 1063);
            _exceptionDescriptions.Add(1063, new ExceptionEntry("The exception that is thrown when the number of parameters for an invocation does not match the number expected. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.reflection.targetparametercountexception.aspx"));

            _exceptionCodes.Add("System.Resources.MissingManifestResourceException", 1064);
            _exceptionDescriptions.Add(1064, new ExceptionEntry("The exception thrown if the main assembly does not contain the resources for the neutral culture, and they are required because of a missing appropriate satellite assembly.", "http://msdn.microsoft.com/en-us/library/system.resources.missingmanifestresourceexception.aspx"));

            _exceptionCodes.Add("System.Resources.MissingSatelliteAssemblyException", 1065);
            _exceptionDescriptions.Add(1065, new ExceptionEntry("The exception that is thrown when the satellite assembly for the resources of the neutral culture is missing.", "http://msdn.microsoft.com/en-us/library/system.resources.missingsatelliteassemblyexception.aspx"));

            _exceptionCodes.Add("System.Runtime.CompilerServices.RuntimeWrappedException", 1066);
            _exceptionDescriptions.Add(1066, new ExceptionEntry("Wraps an exception that does not derive from the class. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.runtime.compilerservices.runtimewrappedexception.aspx"));

            _exceptionCodes.Add("System.Runtime.InteropServices.COMException", 1067);
            _exceptionDescriptions.Add(1067, new ExceptionEntry("The exception that is thrown when an unrecognized HRESULT is returned from a COM method call.", "http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.comexception.aspx"));

            _exceptionCodes.Add("System.Runtime.InteropServices.ExternalException", 1068);
            _exceptionDescriptions.Add(1068, new ExceptionEntry("The base exception type for all COM interop exceptions and structured exception handling (SEH) exceptions.", "http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.externalexception.aspx"));

            _exceptionCodes.Add("System.Runtime.InteropServices.InvalidComObjectException", 1069);
            _exceptionDescriptions.Add(1069, new ExceptionEntry("The exception thrown when an invalid COM object is used.", "http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.invalidcomobjectexception.aspx"));

            _exceptionCodes.Add("System.Runtime.InteropServices.InvalidOleVariantTypeException", 1070);
            _exceptionDescriptions.Add(1070, new ExceptionEntry("The exception thrown by the marshaler when it encounters an argument of a variant type that can not be marshaled to managed code.", "http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.invalidolevarianttypeexception.aspx"));

            _exceptionCodes.Add("System.Runtime.InteropServices.MarshalDirectiveException", 1071);
            _exceptionDescriptions.Add(1071, new ExceptionEntry("The exception that is thrown by the marshaler when it encounters a it does not support.", "http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.marshaldirectiveexception.aspx"));

            _exceptionCodes.Add("System.Runtime.InteropServices.SafeArrayRankMismatchException", 1072);
            _exceptionDescriptions.Add(1072, new ExceptionEntry("The exception thrown when the rank of an incoming SAFEARRAY does not match the rank specified in the managed signature.", "http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.safearrayrankmismatchexception.aspx"));

            _exceptionCodes.Add("System.Runtime.InteropServices.SafeArrayTypeMismatchException", 1073);
            _exceptionDescriptions.Add(1073, new ExceptionEntry("The exception thrown when the type of the incoming SAFEARRAY does not match the type specified in the managed signature.", "http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.safearraytypemismatchexception.aspx"));

            _exceptionCodes.Add("System.Runtime.InteropServices.SEHException", 1074);
            _exceptionDescriptions.Add(1074, new ExceptionEntry("Represents Structured Exception Handler (SEH) errors.", "http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.sehexception.aspx"));

            _exceptionCodes.Add("System.Runtime.Remoting.RemotingException", 1075);
            _exceptionDescriptions.Add(1075, new ExceptionEntry("The exception that is thrown when something has gone wrong during remoting.", "http://msdn.microsoft.com/en-us/library/system.runtime.remoting.remotingexception.aspx"));

            _exceptionCodes.Add("System.Runtime.Remoting.RemotingTimeoutException", 1076);
            _exceptionDescriptions.Add(1076, new ExceptionEntry("The exception that is thrown when the server or the client cannot be reached for a previously specified period of time.", "http://msdn.microsoft.com/en-us/library/system.runtime.remoting.remotingtimeoutexception.aspx"));

            _exceptionCodes.Add("System.Runtime.Remoting.ServerException", 1077);
            _exceptionDescriptions.Add(1077, new ExceptionEntry("The exception that is thrown to communicate errors to the client when the client connects to non-.NET Framework applications that cannot throw exceptions.", "http://msdn.microsoft.com/en-us/library/system.runtime.remoting.serverexception.aspx"));

            _exceptionCodes.Add("System.Runtime.Serialization.SerializationException", 1078);
            _exceptionDescriptions.Add(1078, new ExceptionEntry("The exception thrown when an error occurs during serialization or deserialization.", "http://msdn.microsoft.com/en-us/library/system.runtime.serialization.serializationexception.aspx"));

            _exceptionCodes.Add("System.Security.HostProtectionException", 1079);
            _exceptionDescriptions.Add(1079, new ExceptionEntry("The exception that is thrown when a denied host resource is detected.", "http://msdn.microsoft.com/en-us/library/system.security.hostprotectionexception.aspx"));

            _exceptionCodes.Add("System.Security.SecurityException", 1080);
            _exceptionDescriptions.Add(1080, new ExceptionEntry("The exception that is thrown when a security error is detected.", "http://msdn.microsoft.com/en-us/library/system.security.securityexception.aspx"));

            _exceptionCodes.Add("System.Security.VerificationException", 1081);
            _exceptionDescriptions.Add(1081, new ExceptionEntry("The exception that is thrown when the security policy requires code to be type safe and the verification process is unable to verify that the code is type safe.", "http://msdn.microsoft.com/en-us/library/system.security.verificationexception.aspx"));

            _exceptionCodes.Add("System.Security.XmlSyntaxException", 1082);
            _exceptionDescriptions.Add(1082, new ExceptionEntry("The exception that is thrown when there is a syntax error in XML parsing. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.security.xmlsyntaxexception.aspx"));

            _exceptionCodes.Add("System.Security.AccessControl.PrivilegeNotHeldException", 1083);
            _exceptionDescriptions.Add(1083, new ExceptionEntry("The exception that is thrown when a method in the namespace attempts to enable a privilege that it does not have.", "http://msdn.microsoft.com/en-us/library/system.security.accesscontrol.privilegenotheldexception.aspx"));

            _exceptionCodes.Add("System.Security.Cryptography.CryptographicException", 1084);
            _exceptionDescriptions.Add(1084, new ExceptionEntry("The exception that is thrown when an error occurs during a cryptographic operation.", "http://msdn.microsoft.com/en-us/library/system.security.cryptography.cryptographicexception.aspx"));

            // Text naming this type does not contain the key
            // System.Security.Cryptography.CryptographicException, because UnexpectedOperation
            // stands between Cryptographic and Exception. That text gets 1085, not 1084.
            _exceptionCodes.Add("System.Security.Cryptography.CryptographicUnexpectedOperationException", 1085);
            _exceptionDescriptions.Add(1085, new ExceptionEntry("The exception that is thrown when an unexpected operation occurs during a cryptographic operation.", "http://msdn.microsoft.com/en-us/library/system.security.cryptography.cryptographicunexpectedoperationexception.aspx"));

            _exceptionCodes.Add("System.Security.Policy.PolicyException", 1086);
            _exceptionDescriptions.Add(1086, new ExceptionEntry("The exception that is thrown when policy forbids code to run.", "http://msdn.microsoft.com/en-us/library/system.security.policy.policyexception.aspx"));

            _exceptionCodes.Add("System.Security.Principal.IdentityNotMappedException", 1087);
            _exceptionDescriptions.Add(1087, new ExceptionEntry("Represents an exception for a principal whose identity could not be mapped to a known identity.", "http://msdn.microsoft.com/en-us/library/system.security.principal.identitynotmappedexception.aspx"));

            _exceptionCodes.Add("System.Text.DecoderFallbackException", 1088);
            _exceptionDescriptions.Add(1088, new ExceptionEntry("The exception that is thrown when a decoder fallback operation fails. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.text.decoderfallbackexception.aspx"));

            _exceptionCodes.Add("System.Text.EncoderFallbackException", 1089);
            _exceptionDescriptions.Add(1089, new ExceptionEntry("The exception that is thrown when an encoder fallback operation fails. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.text.encoderfallbackexception.aspx"));

            _exceptionCodes.Add("System.Threading.AbandonedMutexException", 1090);
            _exceptionDescriptions.Add(1090, new ExceptionEntry("The exception that is thrown when one thread acquires a object that another thread has abandoned by exiting without releasing it.", "http://msdn.microsoft.com/en-us/library/system.threading.abandonedmutexexception.aspx"));

            _exceptionCodes.Add("System.Threading.SynchronizationLockException", 1091);
            _exceptionDescriptions.Add(1091, new ExceptionEntry("The exception that is thrown when a method requires the caller to own the lock on a given Monitor, and the method is invoked by a caller that does not own that lock.", "http://msdn.microsoft.com/en-us/library/system.threading.synchronizationlockexception.aspx"));

            _exceptionCodes.Add("System.Threading.ThreadAbortException", 1092);
            _exceptionDescriptions.Add(1092, new ExceptionEntry("The exception that is thrown when a call is made to the method. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.threading.threadabortexception.aspx"));

            _exceptionCodes.Add("System.Threading.ThreadInterruptedException", 1093);
            _exceptionDescriptions.Add(1093, new ExceptionEntry("The exception that is thrown when a is interrupted while it is in a waiting state.", "http://msdn.microsoft.com/en-us/library/system.threading.threadinterruptedexception.aspx"));

            _exceptionCodes.Add("System.Threading.ThreadStartException", 1094);
            _exceptionDescriptions.Add(1094, new ExceptionEntry("The exception that is thrown when a failure occurs in a managed thread after the underlying operating system thread has been started, but before the thread is ready to execute user code.", "http://msdn.microsoft.com/en-us/library/system.threading.threadstartexception.aspx"));

            _exceptionCodes.Add("System.Threading.ThreadStateException", 1095);
            _exceptionDescriptions.Add(1095, new ExceptionEntry("The exception that is thrown when a is in an invalid for the method call.", "http://msdn.microsoft.com/en-us/library/system.threading.threadstateexception.aspx"));

            _exceptionCodes.Add("System.Threading.WaitHandleCannotBeOpenedException", 1096);
            _exceptionDescriptions.Add(1096, new ExceptionEntry("The exception that is thrown when an attempt is made to open a system mutex or semaphore that does not exist.", "http://msdn.microsoft.com/en-us/library/system.threading.waithandlecannotbeopenedexception.aspx"));

            // Text naming this type does not contain the key
            // System.Configuration.ConfigurationException (code 1172), because Errors stands
            // between Configuration and Exception, so such text is matched here.
            _exceptionCodes.Add("System.Configuration.ConfigurationErrorsException", 1097);
            _exceptionDescriptions.Add(1097, new ExceptionEntry("The current value is not one of the values..","http://msdn.microsoft.com/en-us/library/system.configuration.configurationerrorsexception.aspx"));


            _exceptionCodes.Add("System.Configuration.Provider.ProviderException", 1098);
            _exceptionDescriptions.Add(1098, new ExceptionEntry("The exception that is thrown when a configuration provider error has occurred. This exception class is also used by providers to throw exceptions when internal errors occur within the provider that do not map to other pre-existing exception classes.", "http://msdn.microsoft.com/en-us/library/system.configuration.provider.providerexception.aspx"));

            _exceptionCodes.Add("System.Configuration.Install.InstallException", 1099);
            _exceptionDescriptions.Add(1099, new ExceptionEntry("The exception that is thrown when an error occurs during the commit, rollback, or uninstall phase of an installation.", "http://msdn.microsoft.com/en-us/library/system.configuration.install.installexception.aspx"));

            // This key has no namespace, so it matches any text containing "ModuleLoadException".
            // Text containing "ModuleLoadExceptionHandlerException" is left to that longer key
            // (code 1192).
            _exceptionCodes.Add("ModuleLoadException", 1100);
            // For this code the first output reads "1100: Unknown description."; codes 1146, 1158,
            // 1180 and 1192 store the same text. The lookup returns it exactly as it returns any
            // other description.
            _exceptionDescriptions.Add(1100, new ExceptionEntry("Unknown description.", "http://msdn.microsoft.com/en-us/library/crtimplementationdetails.moduleloadexception.aspx"));

            // This key's namespace does not begin with System., and two keys in this table have no
            // namespace at all. The lookup treats every key as plain text, so no prefix has any
            // special meaning.
            _exceptionCodes.Add("Microsoft.SqlServer.Server.InvalidUdtException", 1101);
            _exceptionDescriptions.Add(1101, new ExceptionEntry("Thrown when SQL Server or the ADO.NET provider detects an invalid user-defined type (UDT).", "http://msdn.microsoft.com/en-us/library/microsoft.sqlserver.server.invalidudtexception.aspx"));

            _exceptionCodes.Add("System.Data.ConstraintException", 1102);
            _exceptionDescriptions.Add(1102, new ExceptionEntry("Represents the exception that is thrown when attempting an action that violates a constraint.", "http://msdn.microsoft.com/en-us/library/system.data.constraintexception.aspx"));

            _exceptionCodes.Add("System.Data.DBConcurrencyException", 1103);
            _exceptionDescriptions.Add(1103, new ExceptionEntry("The exception that is thrown by the during an insert, update, or delete operation if the number of rows affected equals zero.", "http://msdn.microsoft.com/en-us/library/system.data.dbconcurrencyexception.aspx"));

            _exceptionCodes.Add("System.Data.DeletedRowInaccessibleException", 1104);
            _exceptionDescriptions.Add(1104, new ExceptionEntry("Represents the exception that is thrown when an action is tried on a that has been deleted.", "http://msdn.microsoft.com/en-us/library/system.data.deletedrowinaccessibleexception.aspx"));

            _exceptionCodes.Add("System.Data.DuplicateNameException", 1105);
            _exceptionDescriptions.Add(1105, new ExceptionEntry("Represents the exception that is thrown when a duplicate database object name is encountered during an add operation in a -related object.", "http://msdn.microsoft.com/en-us/library/system.data.duplicatenameexception.aspx"));

            _exceptionCodes.Add("System.Data.EvaluateException", 1106);
            _exceptionDescriptions.Add(1106, new ExceptionEntry("Represents the exception that is thrown when the property of a cannot be evaluated.", "http://msdn.microsoft.com/en-us/library/system.data.evaluateexception.aspx"));

            _exceptionCodes.Add("System.Data.InRowChangingEventException", 1107);
            _exceptionDescriptions.Add(1107, new ExceptionEntry("Represents the exception that is thrown when you call the method within the event.", "http://msdn.microsoft.com/en-us/library/system.data.inrowchangingeventexception.aspx"));

            _exceptionCodes.Add("System.Data.InvalidConstraintException", 1108);
            _exceptionDescriptions.Add(1108, new ExceptionEntry("Represents the exception that is thrown when incorrectly trying to create or access a relation.", "http://msdn.microsoft.com/en-us/library/system.data.invalidconstraintexception.aspx"));

            _exceptionCodes.Add("System.Data.InvalidExpressionException", 1109);
            _exceptionDescriptions.Add(1109, new ExceptionEntry("Represents the exception that is thrown when you try to add a that contains an invalid to a.", "http://msdn.microsoft.com/en-us/library/system.data.invalidexpressionexception.aspx"));

            _exceptionCodes.Add("System.Data.MissingPrimaryKeyException", 1110);
            _exceptionDescriptions.Add(1110, new ExceptionEntry("Represents the exception that is thrown when you try to access a row in a table that has no primary key.", "http://msdn.microsoft.com/en-us/library/system.data.missingprimarykeyexception.aspx"));

            _exceptionCodes.Add("System.Data.NoNullAllowedException", 1111);
            _exceptionDescriptions.Add(1111, new ExceptionEntry("Represents the exception that is thrown when you try to insert a null value into a column where is set to false.", "http://msdn.microsoft.com/en-us/library/system.data.nonullallowedexception.aspx"));

            _exceptionCodes.Add("System.Data.OperationAbortedException", 1112);
            _exceptionDescriptions.Add(1112, new ExceptionEntry("This exception is thrown when an ongoing operation is aborted by the user.", "http://msdn.microsoft.com/en-us/library/system.data.operationabortedexception.aspx"));

            _exceptionCodes.Add("System.Data.ReadOnlyException", 1113);
            _exceptionDescriptions.Add(1113, new ExceptionEntry("Represents the exception that is thrown when you try to change the value of a read-only column.", "http://msdn.microsoft.com/en-us/library/system.data.readonlyexception.aspx"));

            _exceptionCodes.Add("System.Data.RowNotInTableException", 1114);
            _exceptionDescriptions.Add(1114, new ExceptionEntry("Represents the exception that is thrown when you try to perform an operation on a that is not in a.", "http://msdn.microsoft.com/en-us/library/system.data.rownotintableexception.aspx"));

            _exceptionCodes.Add("System.Data.StrongTypingException", 1115);
            _exceptionDescriptions.Add(1115, new ExceptionEntry("The exception that is thrown by a strongly typed when the user accesses a DBNull value.", "http://msdn.microsoft.com/en-us/library/system.data.strongtypingexception.aspx"));

            _exceptionCodes.Add("System.Data.SyntaxErrorException", 1116);
            _exceptionDescriptions.Add(1116, new ExceptionEntry("Represents the exception that is thrown when the property of a contains a syntax error.", "http://msdn.microsoft.com/en-us/library/system.data.syntaxerrorexception.aspx"));

            // Text naming System.Data.Design.TypedDataSetGeneratorException does not contain this
            // key, since Design. stands between System.Data. and the type name there. Each full
            // name therefore reaches its own code, 1117 or 1156.
            _exceptionCodes.Add("System.Data.TypedDataSetGeneratorException", 1117);
            _exceptionDescriptions.Add(1117, new ExceptionEntry("The exception that is thrown when a name conflict occurs while generating a strongly typed.", "http://msdn.microsoft.com/en-us/library/system.data.typeddatasetgeneratorexception.aspx"));

            _exceptionCodes.Add("System.Data.VersionNotFoundException", 1118);
            _exceptionDescriptions.Add(1118, new ExceptionEntry("Represents the exception that is thrown when you try to return a version of a that has been deleted.", "http://msdn.microsoft.com/en-us/library/system.data.versionnotfoundexception.aspx"));

            _exceptionCodes.Add("System.Data.Common.DbException", 1119);
            _exceptionDescriptions.Add(1119, new ExceptionEntry("The base class for all exceptions thrown on behalf of the data source.", "http://msdn.microsoft.com/en-us/library/system.data.common.dbexception.aspx"));

            _exceptionCodes.Add("System.Data.Odbc.OdbcException", 1120);
            _exceptionDescriptions.Add(1120, new ExceptionEntry("The exception that is generated when a warning or error is returned by an ODBC data source. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.data.odbc.odbcexception.aspx"));

            _exceptionCodes.Add("System.Data.OleDb.OleDbException", 1121);
            _exceptionDescriptions.Add(1121, new ExceptionEntry("The exception that is thrown when the underlying provider returns a warning or error for an OLE DB data source. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.data.oledb.oledbexception.aspx"));

            // The key holds the System.Data.SqlClient namespace. Text naming a SqlException type
            // from any other namespace does not contain it and gets no code from this pair.
            _exceptionCodes.Add("System.Data.SqlClient.SqlException", 1122);
            _exceptionDescriptions.Add(1122, new ExceptionEntry("The exception that is thrown when SQL Server returns a warning or error. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.data.sqlclient.sqlexception.aspx"));

            _exceptionCodes.Add("System.Data.SqlTypes.SqlAlreadyFilledException", 1123);
            _exceptionDescriptions.Add(1123, new ExceptionEntry("The class is not intended for use as a stand-alone component, but as a class from which other classes derive standard functionality.", "http://msdn.microsoft.com/en-us/library/system.data.sqltypes.sqlalreadyfilledexception.aspx"));

            _exceptionCodes.Add("System.Data.SqlTypes.SqlNotFilledException", 1124);
            // Codes 1123 and 1124 store identical description text, so for these two the results
            // differ only in the code prefix and the link.
            _exceptionDescriptions.Add(1124, new ExceptionEntry("The class is not intended for use as a stand-alone component, but as a class from which other classes derive standard functionality.", "http://msdn.microsoft.com/en-us/library/system.data.sqltypes.sqlnotfilledexception.aspx"));

            _exceptionCodes.Add("System.Data.SqlTypes.SqlNullValueException", 1125);
            _exceptionDescriptions.Add(1125, new ExceptionEntry("The exception that is thrown when the Value property of a structure is set to null.", "http://msdn.microsoft.com/en-us/library/system.data.sqltypes.sqlnullvalueexception.aspx"));

            _exceptionCodes.Add("System.Data.SqlTypes.SqlTruncateException", 1126);
            _exceptionDescriptions.Add(1126, new ExceptionEntry("The exception that is thrown when you set a value into a structure would truncate that value.", "http://msdn.microsoft.com/en-us/library/system.data.sqltypes.sqltruncateexception.aspx"));

            _exceptionCodes.Add("System.Data.SqlTypes.SqlTypeException", 1127);
            _exceptionDescriptions.Add(1127, new ExceptionEntry("The base exception class for the.", "http://msdn.microsoft.com/en-us/library/system.data.sqltypes.sqltypeexception.aspx"));

            _exceptionCodes.Add("System.Drawing.Printing.InvalidPrinterException", 1128);
            _exceptionDescriptions.Add(1128, new ExceptionEntry("Represents the exception that is thrown when you try to access a printer using printer settings that are not valid.", "http://msdn.microsoft.com/en-us/library/system.drawing.printing.invalidprinterexception.aspx"));

            _exceptionCodes.Add("System.DirectoryServices.DirectoryServicesCOMException", 1129);
            _exceptionDescriptions.Add(1129, new ExceptionEntry("Contains extended error information about an error that occurred when the method is called.", "http://msdn.microsoft.com/en-us/library/system.directoryservices.directoryservicescomexception.aspx"));

            _exceptionCodes.Add("System.DirectoryServices.ActiveDirectory.ActiveDirectoryObjectExistsException", 1130);
            _exceptionDescriptions.Add(1130, new ExceptionEntry("The class exception is thrown when an Active Directory Domain Services object is created and that object already exists in the underlying directory store.", "http://msdn.microsoft.com/en-us/library/system.directoryservices.activedirectory.activedirectoryobjectexistsexception.aspx"));

            _exceptionCodes.Add("System.DirectoryServices.ActiveDirectory.ActiveDirectoryObjectNotFoundException", 1131);
            _exceptionDescriptions.Add(1131, new ExceptionEntry("The class exception is thrown when a requested object is not found in the underlying directory store.", "http://msdn.microsoft.com/en-us/library/system.directoryservices.activedirectory.activedirectoryobjectnotfoundexception.aspx"));

            _exceptionCodes.Add("System.DirectoryServices.ActiveDirectory.ActiveDirectoryOperationException", 1132);
            _exceptionDescriptions.Add(1132, new ExceptionEntry("The class exception is thrown when an underlying directory operation fails.", "http://msdn.microsoft.com/en-us/library/system.directoryservices.activedirectory.activedirectoryoperationexception.aspx"));

            _exceptionCodes.Add("System.DirectoryServices.ActiveDirectory.ActiveDirectoryServerDownException", 1133);
            _exceptionDescriptions.Add(1133, new ExceptionEntry("The class exception is thrown when a server is unavailable to respond to a service request.", "http://msdn.microsoft.com/en-us/library/system.directoryservices.activedirectory.activedirectoryserverdownexception.aspx"));

            _exceptionCodes.Add("System.DirectoryServices.ActiveDirectory.ForestTrustCollisionException", 1134);
            _exceptionDescriptions.Add(1134, new ExceptionEntry("The class exception is thrown when a trust collision occurs during a trust relationship management request.", "http://msdn.microsoft.com/en-us/library/system.directoryservices.activedirectory.foresttrustcollisionexception.aspx"));

            _exceptionCodes.Add("System.DirectoryServices.ActiveDirectory.SyncFromAllServersOperationException", 1135);
            _exceptionDescriptions.Add(1135, new ExceptionEntry("The exception is thrown when the request to synchronize from all servers fails.", "http://msdn.microsoft.com/en-us/library/system.directoryservices.activedirectory.syncfromallserversoperationexception.aspx"));

            _exceptionCodes.Add("System.Management.ManagementException", 1136);
            _exceptionDescriptions.Add(1136, new ExceptionEntry("Represents management exceptions.", "http://msdn.microsoft.com/en-us/library/system.management.managementexception.aspx"));

            _exceptionCodes.Add("System.Messaging.MessageQueueException", 1137);
            _exceptionDescriptions.Add(1137, new ExceptionEntry("The exception that is thrown if a Microsoft Message Queuing internal error occurs.", "http://msdn.microsoft.com/en-us/library/system.messaging.messagequeueexception.aspx"));

            _exceptionCodes.Add("System.ServiceProcess.TimeoutException", 1138);
            _exceptionDescriptions.Add(1138, new ExceptionEntry("The exception that is thrown when a specified timeout has expired.", "http://msdn.microsoft.com/en-us/library/system.serviceprocess.timeoutexception.aspx"));

            _exceptionCodes.Add("System.Web.HttpCompileException", 1139);
            _exceptionDescriptions.Add(1139, new ExceptionEntry("The exception that is thrown when a compiler error occurs.", "http://msdn.microsoft.com/en-us/library/system.web.httpcompileexception.aspx"));

            // Text naming System.Web.HttpCompileException or System.Web.HttpParseException does
            // not contain this key, because Compile or Parse follows Http there. Each of the three
            // Http names therefore maps to its own code.
            _exceptionCodes.Add("System.Web.HttpException", 1140);
            _exceptionDescriptions.Add(1140, new ExceptionEntry("Describes an exception that occurred during the processing of HTTP requests.", "http://msdn.microsoft.com/en-us/library/system.web.httpexception.aspx"));

            _exceptionCodes.Add("System.Web.HttpParseException", 1141);
            _exceptionDescriptions.Add(1141, new ExceptionEntry("The exception that is thrown when a parse error occurs.", "http://msdn.microsoft.com/en-us/library/system.web.httpparseexception.aspx"));

            _exceptionCodes.Add("System.Web.HttpRequestValidationException", 1142);
            _exceptionDescriptions.Add(1142, new ExceptionEntry("The exception that is thrown when a potentially malicious input string is received from the client as part of the request data. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.web.httprequestvalidationexception.aspx"));

            _exceptionCodes.Add("System.Web.HttpUnhandledException", 1143);
            _exceptionDescriptions.Add(1143, new ExceptionEntry("The exception that is thrown when a generic exception occurs.", "http://msdn.microsoft.com/en-us/library/system.web.httpunhandledexception.aspx"));

            _exceptionCodes.Add("System.Web.Caching.DatabaseNotEnabledForNotificationException", 1144);
            _exceptionDescriptions.Add(1144, new ExceptionEntry("The exception that is thrown when a SQL Server database is not enabled to support dependencies associated with the class. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.web.caching.databasenotenabledfornotificationexception.aspx"));

            _exceptionCodes.Add("System.Web.Caching.TableNotEnabledForNotificationException", 1145);
            _exceptionDescriptions.Add(1145, new ExceptionEntry("The exception that is thrown when a class is used against a database table that is not enabled for change notifications.", "http://msdn.microsoft.com/en-us/library/system.web.caching.tablenotenabledfornotificationexception.aspx"));

            _exceptionCodes.Add("System.Web.Hosting.HostingEnvironmentException", 1146);
            _exceptionDescriptions.Add(1146, new ExceptionEntry("Unknown description.", "http://msdn.microsoft.com/en-us/library/system.web.hosting.hostingenvironmentexception.aspx"));

            _exceptionCodes.Add("System.Web.Management.SqlExecutionException", 1147);
            _exceptionDescriptions.Add(1147, new ExceptionEntry("Defines a class for SQL execution exceptions in the namespace.", "http://msdn.microsoft.com/en-us/library/system.web.management.sqlexecutionexception.aspx"));

            _exceptionCodes.Add("System.Web.Security.MembershipCreateUserException", 1148);
            _exceptionDescriptions.Add(1148, new ExceptionEntry("The exception that is thrown when a user is not successfully created by a membership provider.", "http://msdn.microsoft.com/en-us/library/system.web.security.membershipcreateuserexception.aspx"));

            _exceptionCodes.Add("System.Web.Security.MembershipPasswordException", 1149);
            _exceptionDescriptions.Add(1149, new ExceptionEntry("The exception that is thrown when a password cannot be retrieved from the password store.", "http://msdn.microsoft.com/en-us/library/system.web.security.membershippasswordexception.aspx"));

            _exceptionCodes.Add("System.Web.UI.ViewStateException", 1150);
            _exceptionDescriptions.Add(1150, new ExceptionEntry("Represents the exception that is thrown when the view state cannot be loaded or validated. This class cannot be inherited.", "http://msdn.microsoft.com/en-us/library/system.web.ui.viewstateexception.aspx"));

            _exceptionCodes.Add("System.ComponentModel.Design.Serialization.CodeDomSerializerException", 1151);
            _exceptionDescriptions.Add(1151, new ExceptionEntry("The exception that is thrown when line number information is available for a serialization error.", "http://msdn.microsoft.com/en-us/library/system.componentmodel.design.serialization.codedomserializerexception.aspx"));

            _exceptionCodes.Add("System.Data.Design.DataSourceGeneratorException", 1152);
            // Codes 1152 through 1156 all store the same description text, so for these the code
            // prefix and the link are what differ in the result.
            _exceptionDescriptions.Add(1152, new ExceptionEntry("The exception that is thrown when a name conflict occurs while a strongly typed is being generated.", "http://msdn.microsoft.com/en-us/library/system.data.design.datasourcegeneratorexception.aspx"));

            _exceptionCodes.Add("System.Data.Design.DataSourceSerializationException", 1153);
            _exceptionDescriptions.Add(1153, new ExceptionEntry("The exception that is thrown when a name conflict occurs while a strongly typed is being generated.", "http://msdn.microsoft.com/en-us/library/system.data.design.datasourceserializationexception.aspx"));

            // This key and System.Net.InternalException (code 1180) share the short type name but
            // differ in namespace, so text naming one never contains the other.
            _exceptionCodes.Add("System.Data.Design.InternalException", 1154);
            _exceptionDescriptions.Add(1154, new ExceptionEntry("The exception that is thrown when a name conflict occurs while a strongly typed is being generated.", "http://msdn.microsoft.com/en-us/library/system.data.design.internalexception.aspx"));

            _exceptionCodes.Add("System.Data.Design.NameValidationException", 1155);
            _exceptionDescriptions.Add(1155, new ExceptionEntry("The exception that is thrown when a name conflict occurs while a strongly typed is being generated.", "http://msdn.microsoft.com/en-us/library/system.data.design.namevalidationexception.aspx"));

            _exceptionCodes.Add("System.Data.Design.TypedDataSetGeneratorException", 1156);
            _exceptionDescriptions.Add(1156, new ExceptionEntry("The exception that is thrown when a name conflict occurs while a strongly typed is being generated.", "http://msdn.microsoft.com/en-us/library/system.data.design.typeddatasetgeneratorexception.aspx"));

            _exceptionCodes.Add("System.Xml.XmlException", 1157);
            _exceptionDescriptions.Add(1157, new ExceptionEntry("Returns detailed information about the last exception.", "http://msdn.microsoft.com/en-us/library/system.xml.xmlexception.aspx"));

            _exceptionCodes.Add("System.Xml.Schema.UpaException", 1158);
            _exceptionDescriptions.Add(1158, new ExceptionEntry("Unknown description.", "http://msdn.microsoft.com/en-us/library/system.xml.schema.upaexception.aspx"));

            _exceptionCodes.Add("System.Xml.Schema.XmlSchemaException", 1159);
            _exceptionDescriptions.Add(1159, new ExceptionEntry("Returns detailed information about the schema exception.", "http://msdn.microsoft.com/en-us/library/system.xml.schema.xmlschemaexception.aspx"));

            _exceptionCodes.Add("System.Xml.Schema.XmlSchemaInferenceException", 1160);
            _exceptionDescriptions.Add(1160, new ExceptionEntry("Returns information about errors encountered by the class while inferring a schema from an XML document.", "http://msdn.microsoft.com/en-us/library/system.xml.schema.xmlschemainferenceexception.aspx"));

            _exceptionCodes.Add("System.Xml.Schema.XmlSchemaValidationException", 1161);
            _exceptionDescriptions.Add(1161, new ExceptionEntry("Represents the exception thrown when XML Schema Definition Language (XSD) schema validation errors and warnings are encountered in an XML document being validated.", "http://msdn.microsoft.com/en-us/library/system.xml.schema.xmlschemavalidationexception.aspx"));

            _exceptionCodes.Add("System.Xml.XPath.XPathException", 1162);
            _exceptionDescriptions.Add(1162, new ExceptionEntry("Provides the exception thrown when an error occurs while processing an XPath expression.", "http://msdn.microsoft.com/en-us/library/system.xml.xpath.xpathexception.aspx"));

            _exceptionCodes.Add("System.Xml.Xsl.XsltCompileException", 1163);
            _exceptionDescriptions.Add(1163, new ExceptionEntry("The exception that is thrown by the Load method when an error is found in the XSLT style sheet.", "http://msdn.microsoft.com/en-us/library/system.xml.xsl.xsltcompileexception.aspx"));

            _exceptionCodes.Add("System.Xml.Xsl.XsltException", 1164);
            _exceptionDescriptions.Add(1164, new ExceptionEntry("The exception that is thrown when an error occurs while processing an XSLT transformation.", "http://msdn.microsoft.com/en-us/library/system.xml.xsl.xsltexception.aspx"));

            // Text naming this type does not contain the key System.FormatException (code 1019),
            // because Uri stands between System. and FormatException, so it gets 1165 here.
            _exceptionCodes.Add("System.UriFormatException", 1165);
            _exceptionDescriptions.Add(1165, new ExceptionEntry("The exception that is thrown when an invalid Uniform Resource Identifier (URI) is detected.", "http://msdn.microsoft.com/en-us/library/system.uriformatexception.aspx"));

            _exceptionCodes.Add("System.ComponentModel.InvalidAsynchronousStateException", 1166);
            _exceptionDescriptions.Add(1166, new ExceptionEntry("Thrown when a thread on which an operation should execute no longer exists or has no message loop.","http://msdn.microsoft.com/en-us/library/system.componentmodel.invalidasynchronousstateexception.aspx"));

            _exceptionCodes.Add("System.ComponentModel.InvalidEnumArgumentException", 1167);
            _exceptionDescriptions.Add(1167, new ExceptionEntry("The exception thrown when using invalid arguments that are enumerators.", "http://msdn.microsoft.com/en-us/library/system.componentmodel.invalidenumargumentexception.aspx"));

            _exceptionCodes.Add("System.ComponentModel.LicenseException", 1168);
            _exceptionDescriptions.Add(1168, new ExceptionEntry("Represents the exception thrown when a component cannot be granted a license.", "http://msdn.microsoft.com/en-us/library/system.componentmodel.licenseexception.aspx"));

            _exceptionCodes.Add("System.ComponentModel.WarningException", 1169);
            _exceptionDescriptions.Add(1169, new ExceptionEntry("Specifies an exception that is handled as a warning instead of an error.", "http://msdn.microsoft.com/en-us/library/system.componentmodel.warningexception.aspx"));

            _exceptionCodes.Add("System.ComponentModel.Win32Exception", 1170);
            _exceptionDescriptions.Add(1170, new ExceptionEntry("Throws an exception for a Win32 error code.", "http://msdn.microsoft.com/en-us/library/system.componentmodel.win32exception.aspx"));

            _exceptionCodes.Add("System.ComponentModel.Design.CheckoutException", 1171);
            _exceptionDescriptions.Add(1171, new ExceptionEntry("The exception that is thrown when an attempt to check out a file that is checked into a source code management program is canceled or fails.", "http://msdn.microsoft.com/en-us/library/system.componentmodel.design.checkoutexception.aspx"));

            _exceptionCodes.Add("System.Configuration.ConfigurationException", 1172);
            _exceptionDescriptions.Add(1172, new ExceptionEntry("The exception that is thrown when a configuration system error has occurred.", "http://msdn.microsoft.com/en-us/library/system.configuration.configurationexception.aspx"));

            _exceptionCodes.Add("System.Configuration.SettingsPropertyIsReadOnlyException", 1173);
            _exceptionDescriptions.Add(1173, new ExceptionEntry("Provides an exception for read-only objects.", "http://msdn.microsoft.com/en-us/library/system.configuration.settingspropertyisreadonlyexception.aspx"));

            _exceptionCodes.Add("System.Configuration.SettingsPropertyNotFoundException", 1174);
            _exceptionDescriptions.Add(1174, new ExceptionEntry("Provides an exception for objects that are not found.", "http://msdn.microsoft.com/en-us/library/system.configuration.settingspropertynotfoundexception.aspx"));

            _exceptionCodes.Add("System.Configuration.SettingsPropertyWrongTypeException", 1175);
            _exceptionDescriptions.Add(1175, new ExceptionEntry("Provides an exception that is thrown when an invalid type is used with a object.", "http://msdn.microsoft.com/en-us/library/system.configuration.settingspropertywrongtypeexception.aspx"));

            // The name ends in OverflowException but does not contain System.OverflowException, so
            // text naming it gets 1176 and not 1038.
            _exceptionCodes.Add("System.IO.InternalBufferOverflowException", 1176);
            _exceptionDescriptions.Add(1176, new ExceptionEntry("The exception thrown when the internal buffer overflows.", "http://msdn.microsoft.com/en-us/library/system.io.internalbufferoverflowexception.aspx"));

            _exceptionCodes.Add("System.IO.InvalidDataException", 1177);
            _exceptionDescriptions.Add(1177, new ExceptionEntry("The exception that is thrown when a data stream is in an invalid format.", "http://msdn.microsoft.com/en-us/library/system.io.invaliddataexception.aspx"));

            _exceptionCodes.Add("System.Net.CookieException", 1178);
            _exceptionDescriptions.Add(1178, new ExceptionEntry("The exception that is thrown when an error is made adding a to a.", "http://msdn.microsoft.com/en-us/library/system.net.cookieexception.aspx"));

            _exceptionCodes.Add("System.Net.HttpListenerException", 1179);
            _exceptionDescriptions.Add(1179, new ExceptionEntry("The exception that is thrown when an error occurs processing an HTTP request.", "http://msdn.microsoft.com/en-us/library/system.net.httplistenerexception.aspx"));

            _exceptionCodes.Add("System.Net.InternalException", 1180);
            _exceptionDescriptions.Add(1180, new ExceptionEntry("Unknown description.", "http://msdn.microsoft.com/en-us/library/system.net.internalexception.aspx"));

            _exceptionCodes.Add("System.Net.ProtocolViolationException", 1181);
            _exceptionDescriptions.Add(1181, new ExceptionEntry("The exception that is thrown when an error is made while using a network protocol.", "http://msdn.microsoft.com/en-us/library/system.net.protocolviolationexception.aspx"));

            _exceptionCodes.Add("System.Net.WebException", 1182);
            _exceptionDescriptions.Add(1182, new ExceptionEntry("The exception that is thrown when an error occurs while accessing the network through a pluggable protocol.", "http://msdn.microsoft.com/en-us/library/system.net.webexception.aspx"));

            _exceptionCodes.Add("System.Net.Mail.SmtpException", 1183);
            _exceptionDescriptions.Add(1183, new ExceptionEntry("Represents the exception that is thrown when the is not able to complete a or operation.", "http://msdn.microsoft.com/en-us/library/system.net.mail.smtpexception.aspx"));

            _exceptionCodes.Add("System.Net.Mail.SmtpFailedRecipientException", 1184);
            _exceptionDescriptions.Add(1184, new ExceptionEntry("Represents the exception that is thrown when the is not able to complete a or operation to a particular recipient.", "http://msdn.microsoft.com/en-us/library/system.net.mail.smtpfailedrecipientexception.aspx"));

            // This key and the one before it differ by one letter inside the name, so neither is a
            // substring of the other. Text naming the plural type gets 1185, and text naming the
            // singular type gets 1184.
            _exceptionCodes.Add("System.Net.Mail.SmtpFailedRecipientsException", 1185);
            _exceptionDescriptions.Add(1185, new ExceptionEntry("The exception that is thrown when e-mail is sent using an and cannot be delivered to all recipients.", "http://msdn.microsoft.com/en-us/library/system.net.mail.smtpfailedrecipientsexception.aspx"));

            _exceptionCodes.Add("System.Net.NetworkInformation.NetworkInformationException", 1186);
            _exceptionDescriptions.Add(1186, new ExceptionEntry("The exception that is thrown when an error occurs while retrieving network information.", "http://msdn.microsoft.com/en-us/library/system.net.networkinformation.networkinformationexception.aspx"));

            _exceptionCodes.Add("System.Net.NetworkInformation.PingException", 1187);
            _exceptionDescriptions.Add(1187, new ExceptionEntry("The exception that is thrown when a or method calls a method that throws an exception.", "http://msdn.microsoft.com/en-us/library/system.net.networkinformation.pingexception.aspx"));

            _exceptionCodes.Add("System.Net.Sockets.SocketException", 1188);
            _exceptionDescriptions.Add(1188, new ExceptionEntry("The exception that is thrown when a socket error occurs.", "http://msdn.microsoft.com/en-us/library/system.net.sockets.socketexception.aspx"));

            _exceptionCodes.Add("System.Security.Authentication.AuthenticationException", 1189);
            _exceptionDescriptions.Add(1189, new ExceptionEntry("The exception that is thrown when authentication fails for an authentication stream.", "http://msdn.microsoft.com/en-us/library/system.security.authentication.authenticationexception.aspx"));

            _exceptionCodes.Add("System.Security.Authentication.InvalidCredentialException", 1190);
            _exceptionDescriptions.Add(1190, new ExceptionEntry("The exception that is thrown when authentication fails for an authentication stream and cannot be retried.", "http://msdn.microsoft.com/en-us/library/system.security.authentication.invalidcredentialexception.aspx"));

            _exceptionCodes.Add("System.Threading.SemaphoreFullException", 1191);
            _exceptionDescriptions.Add(1191, new ExceptionEntry("The exception that is thrown when the method is called on a semaphore whose count is already at the maximum.", "http://msdn.microsoft.com/en-us/library/system.threading.semaphorefullexception.aspx"));

            // A message with this name also contains the ModuleLoadException key (code 1100); the
            // lookup skips that shorter key, so this code comes back.
            _exceptionCodes.Add("ModuleLoadExceptionHandlerException", 1192);
            _exceptionDescriptions.Add(1192, new ExceptionEntry("Unknown description.", "http://msdn.microsoft.com/en-us/library/crtimplementationdetails.moduleloadexceptionhandlerexception.aspx"));

            // Codes rise in the order pairs are added, so this last pair holds the highest code,
            // 1193, and the next unused number is 1194.
            _exceptionCodes.Add("System.Data.DataException", 1193);
            _exceptionDescriptions.Add(1193, new ExceptionEntry("Represents the exception that is thrown when errors are generated using ADO.NET components.", "http://msdn.microsoft.com/en-us/library/system.data.dataexception.aspx"));

            #endregion
        }

        /// <summary>
        /// Holds the description and link for one code. The class is private to ExceptionHelper, so
        /// its public setters are reachable only from inside that class, and nothing there changes
        /// an entry after Setup creates it.
        /// </summary>
        private class ExceptionEntry
        {
            /// <summary>
            /// Becomes the text after the code prefix in the lookup's exception output.
            /// </summary>
            public string Message { get; set; }

            /// <summary>
            /// Returned unchanged through the lookup's link out parameter.
            /// </summary>
            public string Link { get; set; }

            /// <summary>
            /// Stores both arguments exactly as given, with no checks or changes; every call in
            /// Setup passes two string literals.
            /// </summary>
            public ExceptionEntry(string message, string link)
            {
                Message = message;
                Link = link;
            }
        }
    }
}
