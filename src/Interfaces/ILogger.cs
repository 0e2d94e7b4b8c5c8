/*
 * Contract for a logger writing plain messages and errors, as text or exceptions, to LogFilePath.
 */
using System;

namespace PlausexCentralInfrastructure.Interfaces
{
    public interface ILogger
    {
        string LogFilePath { get; set; }
        void WriteMessage(string sMessage);
        void WriteErrorLog(string sMessage);
        void WriteErrorLog(Exception ex);
    }
}
