using System;
using System.Collections.Generic;

namespace LORRIVEX.Framework.CommunicationInterfaces
{
    /// <summary>
    /// The settings of a communication interface, with the commands it may use.
    /// </summary>
    public interface ICommunicationConfiguration : ICloneable
    {
        bool IsModified { get; set; }

        Dictionary<string, bool> AvailableCommands { get; }

        void Save();
    }
}
