/*
 * Holds a capture's options and its database connection, runs stored procedures through that
 * connection to start and stop a capture, and saves or loads the whole object as a binary file.
 * DoCaptureStart and DoCaptureStop both call into Connection, so it must be set first; while it is
 * null they throw NullReferenceException. SaveFile writes this object's graph, Capture and
 * Connection included, and OpenFile rebuilds it through a custom binder.
 */
using System;
using System.Collections.Generic;
using Devart.Data.Oracle;
using System.Data;

namespace Mouse
{
    /// <summary>
    /// BinaryFormatter refuses types without this attribute, and it also serializes m_Capture and
    /// m_ConParams, so their types need it too whenever those fields are set.
    /// </summary>
    [Serializable()]
    public class CaptureSchedule
    {

        #region Variables

        CaptureOptions m_Capture;
        MouseConnection m_ConParams;

        #endregion

        #region Public Methods

        /// <summary>
        /// A single procedure call, wrapped in a list because ExecuteCommands takes a batch.
        /// </summary>
        public void DoCaptureStart()
		{
            List<OracleCommand> commandList = new List<OracleCommand>();

            OracleCommand cmd = new OracleCommand("QUEST_BMF_CAPTURE.CAPTURE_SUBMIT");
            cmd.CommandType = CommandType.StoredProcedure;
            commandList.Add(cmd);

            m_ConParams.ExecuteCommands(commandList);
		}

        public void DoCaptureStop()
        {
            List<OracleCommand> commandList = new List<OracleCommand>();

            OracleCommand cmd = new OracleCommand("QUEST_BMF_CAPTURE.CAPTURE_STOP");
            cmd.CommandType = CommandType.StoredProcedure;
            commandList.Add(cmd);

            cmd = new OracleCommand("QUEST_BMF_CAPTURE.POST_CLEANUP");
            cmd.CommandType = CommandType.StoredProcedure;
            commandList.Add(cmd);

            // The list hands ExecuteCommands the stop procedure first and the cleanup procedure
            // second.
            m_ConParams.ExecuteCommands(commandList);
        }

        public void SaveFile(string filename)
        {
            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter
                    bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileMode.Create replaces an existing file; a failure here or in Serialize goes
                // to the catch below and is not thrown to the caller.
                using (System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create))
                {
                    bf.Serialize(stream, this);
                }
            }
            catch (Exception ex)
            {
                PLHelper.HandleException(this, ex, ExceptionInd.MessageAndLog);
            }
        }

        public static CaptureSchedule OpenFile(string filename)
        {
            // FileMode.Open throws if the file is missing, and unlike SaveFile nothing here
            // catches, so I/O, deserialization and cast errors reach the caller.
            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // '- Specify custom binder, supporting loading saved binaries with older/different version.
                bf.Binder = new DeserializationBinder();

                // The cast throws InvalidCastException when the file's root object is not a
                // CaptureSchedule.
                return (CaptureSchedule)bf.Deserialize(fs);
            }
        }

        #endregion

        #region Properties

        public CaptureOptions Capture
        {
            get
            {
                return m_Capture;
            }
            set
            {
                m_Capture = value;
            }
        }

        public MouseConnection Connection
        {
            get
            {
                return m_ConParams;
            }
            set
            {
                m_ConParams = value;
            }
        }

        #endregion
    }
}
