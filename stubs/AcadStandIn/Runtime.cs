// Stand-in for the CAD host's runtime API (not the real host): the add-in's entry interface,
// command registration attribute and the host's exception type.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Implemented by an add-in; the host calls Initialize once after loading it.</summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        Session = 0x200000
    }

    /// <summary>Marks a method as a command the host runs when its name is typed.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) : this(globalName, CommandFlags.Modal)
        {
        }

        public CommandMethodAttribute(string globalName, CommandFlags flags)
        {
            GlobalName = globalName;
            Flags = flags;
        }

        public string GlobalName { get; private set; }
        public CommandFlags Flags { get; private set; }
    }

    public enum ErrorStatus
    {
        OK = 0,
        FilerError,
        KeyNotFound,
        InvalidInput,
        NoDocument
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status) : this(status, status.ToString())
        {
        }

        public Exception(ErrorStatus status, string message) : base(message)
        {
            ErrorStatus = status;
        }

        public ErrorStatus ErrorStatus { get; private set; }
    }
}
