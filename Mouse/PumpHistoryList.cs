using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;

namespace Mouse
{
    /// <summary>
    /// Keeps the dump directories seen for each host and database instance. The list is stored in a
    /// binary file under the common AppData path, alongside the current and default directories
    /// read from the database.
    /// </summary>
    public class PumpHistoryList
    {
        // variables --------------------------------
        MouseConnection mConnection;
        /// <summary>
        /// Set once in the constructor. The file name carries mPrefix, so a different prefix points
        /// to a different history file.
        /// </summary>
        string mPathToHistory;
        PumpHistory mCurrentHistoryItem;
        PumpHistory mDefaultHistoryItem;
        List<PumpHistory> mHistoryFileList = new List<PumpHistory>();
        List<PumpHistory> mHistoryDBList = new List<PumpHistory>();
        /// <summary>
        /// Public and static, so changing it at run time changes the history file name used by
        /// every list built afterwards.
        /// </summary>
        public static string mPrefix = "BMFOracleCaptureErrors";

        // constructors ----------
        public PumpHistoryList(MouseConnection connect)
        {
            mConnection = connect;

            // this will be the name of the binary file in the common AppData of this application.
            // use a prefix to assure name is unique
            mPathToHistory = Path.Combine(COMApplication.CommonAppDataPath, mPrefix + "_DataPumpHistory.bin");
        }

        public PumpHistory CurrentHistoryItem
        {
            get { return mCurrentHistoryItem;}
        }

        public List<PumpHistory> HistoryFileList
        {
            get { return mHistoryFileList; }
            set { mHistoryFileList  = value; }
        }

        public PumpHistory DefaultHistoryItem
        {
            get { return mDefaultHistoryItem; }
            set { mDefaultHistoryItem = value; }
        }


        /// <summary>
        /// - Reads from oracle parameter diagnostic_dest to see where the directory of diagnostic data is held
        /// - Reads from file, path assigned by mPrefix
        /// - Serializes the file collection to file
        /// </summary>
        public void UpdateFileHistory()
        {
            // Order matters. The file list loads first. The database default then replaces its
            // equal entry. The current directory is added only if absent. Finally the merged list
            // is saved. Any exception is logged and skips the save.
            try
            {
                // load collection from file
                LoadCollectionFromFile();

                // initialize default history item from db
                mDefaultHistoryItem = GetDefaultFromDB();

                // get default from registry table QUEST_BMF_DIAGNOSTIC_DEST -- if it exists.
                if (mDefaultHistoryItem != null)
                {
                    // find default in history file if exists
                    UpdateDefaultFromDB(mDefaultHistoryItem);
                }

                // get the item from user_dump_dest
                mCurrentHistoryItem = GetCurrentFromDB();

                // add if not already there
                // keep as default in priority if already default from above code
                if (mCurrentHistoryItem != null)
                {
                    // List.Contains compares with PumpHistory.Equals, so what counts as "already
                    // there" depends on that type's equality.
                    if (!HistoryFileList.Contains(mCurrentHistoryItem))
                    {
                        // if not default yet, set it to default if there isn't a default in the list
                        mCurrentHistoryItem.IsDefault = !IsThereDefaultInList(mCurrentHistoryItem);

                        // if it doesn't exist, add the current item 
                        if (!HistoryFileList.Contains(mCurrentHistoryItem))
                        {
                            HistoryFileList.Add(mCurrentHistoryItem);
                        }

                    }
                }

                // serialize data to local file
                SaveFile(mPathToHistory);
            }
            catch (Exception exp)
            {
                PLHelper.HandleException(this, exp, ExceptionInd.Log);
            }
        }

        /// <summary>
        /// Returns true when no default is known, or when the comparison throws. Otherwise the
        /// current and default directories must match, ignoring case.
        /// </summary>
        public bool IsCaptureAcceptable()
        {
            try
            {
                // do not validate if there is no default setup
                if (mDefaultHistoryItem == null)
                {
                    return true;
                }

                // ToUpper on both sides makes "C:\ORACLE" and "c:\oracle" count as the same
                // directory.
                return mCurrentHistoryItem.DumpDirectory.ToUpper() == mDefaultHistoryItem.DumpDirectory.ToUpper();
               
            }
            catch (Exception exp)
            {
                PLHelper.HandleException(this, exp, ExceptionInd.Log);
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the project's directory differs, ignoring case, from the current
        /// directory and also from the default (or there is no default). A match with either
        /// returns false.
        /// </summary>
        public bool IsDropProjectAcceptable(string serverDirFromProject)
        {
            
             //current represents the value of diag_dest on the instance that this system is evaluating for.
             //serverDirfromProject is the value of the diag_dest we check if we would find errors thrown in.
            if (serverDirFromProject.ToUpper() != mCurrentHistoryItem.DumpDirectory.ToUpper())
            {
                if (mDefaultHistoryItem == null || mDefaultHistoryItem.DumpDirectory.ToUpper() != serverDirFromProject.ToUpper())
                {
                    return true;
                }
                    
            }
            return false;
        }

        /// <summary>
        /// For the emergency call, there may be problems with non-existent QUEST_BMF_DIAGNOSTIC_DEST
        /// Also, there is a mix-up of old ("instance") and new instances ("database" in v$session)
        /// Between emergency capture and watched capture.
        /// </summary>
        /// <returns></returns>
        public List<PumpHistory> GetEmergencyCallHistory()
        {
            // Rows read from the table win. The file list is the fallback only when the table gave
            // no rows.
            UpdateDBHistory();

            if (mHistoryDBList.Count != 0)
            {
                return mHistoryDBList;
            }
            else
            {
                // filter on current instance, host
                List<PumpHistory> history = new List<PumpHistory>();


                // The fallback keeps only entries for the current host and instance, so other
                // servers' history is left out.
                foreach (PumpHistory item in mHistoryFileList)
                {
                    if (item.Host == mCurrentHistoryItem.Host &&
                        item.Instance == mCurrentHistoryItem.Instance)
                    {
                        history.Add(item);
                    }
                }
                return history;
            }
        }

        /// <summary>
        /// Reloads mHistoryDBList from the table. HOST and DB come from the session context, so
        /// every row is tagged with the connected host and database, not with values stored in the
        /// row.
        /// </summary>
        private void UpdateDBHistory()
        {
            IDataReader rdr = null;
            string cmd = "SELECT Q.ISDEFAULT, Q.IDENTIFIEDAT, Q.DIRECTORY, "+
                " SYS_CONTEXT('USERENV', 'HOST') HOST,"+
                " SYS_CONTEXT('USERENV','DB_NAME') DB"+
                " FROM QUEST_BMF_DIAGNOSTIC_DEST Q";

            try
            {
                rdr = mConnection.ExecuteReader(ref cmd);

                // Cleared only after the query has returned, so a query that throws leaves the
                // previous rows in place.
                mHistoryDBList.Clear();

                while (rdr.Read())
                {
                    PumpHistory item = new PumpHistory();
                    item.DumpDirectory = rdr["DIRECTORY"].ToString();
                    item.Instance = rdr["DB"].ToString();
                    item.Host = rdr["HOST"].ToString();
                    // The cast needs IDENTIFIEDAT to be a date. A NULL there throws, and the list
                    // keeps only the rows read before it.
                    item.InitiallyDetermined = (DateTime)rdr["IDENTIFIEDAT"];
                    // Only ISDEFAULT = 1 marks the default; every other number reads as false.
                    item.IsDefault = Convert.ToInt32(rdr["ISDEFAULT"]) == 1;
                    mHistoryDBList.Add(item);
                    
                }
            }
            catch (Exception exp)
            {
                PLHelper.HandleException(this, exp, ExceptionInd.Log);            
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
        }

        /// <summary>
        /// Replaces any equal entry with the database default. It also clears the default flag on
        /// the other entries of the same host and instance, so this pair ends with the database
        /// item as its only default.
        /// </summary>
        private void UpdateDefaultFromDB(PumpHistory defaultFromDB)
        {
            if (HistoryFileList == null) { HistoryFileList = new List<PumpHistory>(); }
            // Locks on the list object itself. Other code sharing the list must lock the same
            // instance to be serialized with this.
            lock (HistoryFileList)
            {
                if (HistoryFileList.Contains(defaultFromDB))
                {
                    HistoryFileList.Remove(defaultFromDB);
                }

                //first of all reset the default value for the same instance
                foreach (PumpHistory pump in HistoryFileList)
                {
                    if (pump.Host == defaultFromDB.Host &&
                        pump.Instance == defaultFromDB.Instance &&
                        pump.IsDefault)
                    {
                        pump.IsDefault = false;
                    }
                }

                HistoryFileList.Add(defaultFromDB);
            }
            

        }

        /// <summary>
        /// True when any entry with the same host and instance is already marked default.
        /// </summary>
        private bool IsThereDefaultInList(PumpHistory item)
        {
            if (HistoryFileList == null) { HistoryFileList = new List<PumpHistory>(); }
            lock (HistoryFileList)
            {
                //look for the same instance
                foreach (PumpHistory pump in HistoryFileList)
                {
                    if (pump.Host == item.Host && 
                        pump.Instance == item.Instance && 
                        pump.IsDefault)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets v$parameter diagnostic_dest and user_dump_dest as well as host and instance name
        /// </summary>
        private PumpHistory GetCurrentFromDB()
        {
            // Builds the current item from two queries. Any failure is logged and returns null,
            // which UpdateFileHistory treats as "no current directory".
            PumpHistory item = new PumpHistory();
            string cmdDumpDest = "SELECT NAME, VALUE FROM V$PARAMETER WHERE NAME IN ('diagnostic_dest', 'user_dump_dest')";
            string cmdSession = "SELECT SYS_CONTEXT('USERENV', 'HOST') HOST,"+
                " SYS_CONTEXT('USERENV','DB_NAME') DB"+
                " FROM DUAL";
            IDataReader rdr = null;

            try
            {
                rdr = mConnection.ExecuteReader(ref cmdDumpDest);

                while (rdr.Read())
                {
                    switch (rdr["NAME"].ToString().ToUpper())
                    {
                        // diagnostic_dest wins whatever the row order: user_dump_dest is taken
                        // only while no directory has been set yet.
                        case "DIAGNOSTIC_DEST":
                            item.DumpDirectory = rdr["VALUE"].ToString();
                            break;
                        case "USER_DUMP_DEST":
                            if (string.IsNullOrEmpty(item.DumpDirectory))
                                item.DumpDirectory = rdr["VALUE"].ToString();
                            break;
                    }
                }

                rdr.Close();

                rdr = mConnection.ExecuteReader(ref cmdSession);

                // If several rows came back the last one would win; a query on DUAL gives one row.
                while (rdr.Read())
                {
                    item.Host = rdr["HOST"].ToString();
                    item.Instance = rdr["DB"].ToString();
                }

                // Local time of this machine when the item was read, not a time taken from the
                // database.
                item.InitiallyDetermined = DateTime.Now;

                rdr.Close();

                
            }
            catch (Exception exp)
            {
                if (rdr != null) { rdr.Close(); }
                PLHelper.HandleException(this, exp, ExceptionInd.Log);
                return null;
            }

            return item;
        }

        /// <summary>
        /// Returns the row flagged ISDEFAULT = 1. Returns null when there is no such row, when the
        /// table does not exist, or when the query fails.
        /// </summary>
        private PumpHistory GetDefaultFromDB()
        {
            PumpHistory item = new PumpHistory();

            string commands = "SELECT Q.IDENTIFIEDAT, Q.DIRECTORY, "+
                " SYS_CONTEXT('USERENV', 'HOST') HOST,"+
                " SYS_CONTEXT('USERENV','DB_NAME') DB"+
                " FROM QUEST_BMF_DIAGNOSTIC_DEST Q"+
                " WHERE Q.ISDEFAULT = 1";
            IDataReader rdr = null;
            
            try
            {
                // if it fails, this table may not exist.
                rdr = mConnection.ExecuteReader(ref commands);

                // Only the first row is used. The reader is closed before the item is returned.
                while (rdr.Read())
                {
                    item.DumpDirectory = rdr["DIRECTORY"].ToString();
                    item.Instance = rdr["DB"].ToString();
                    item.Host = rdr["HOST"].ToString();
                    item.InitiallyDetermined = (DateTime)rdr["IDENTIFIEDAT"];
                    item.IsDefault = true;
                    
                    rdr.Close();
                    return item;
                }

                rdr.Close();
                
            }
            catch (Exception exp)
            {
                if (rdr != null) { rdr.Close(); }
                // ORA-00942 is "table or view does not exist". A missing table means no default
                // has been set up, so it returns null without logging.
                if (exp.Message.Contains("ORA-00942"))
                {
                    return null;
                }
                else
                {
                    PLHelper.HandleException(this, exp, ExceptionInd.Log);
                    return null;
                }
            }



            return null;
        }

        /// <summary>
        /// If the file does not exist, the list keeps whatever it already held. A file that fails
        /// to deserialize gives an empty list.
        /// </summary>
        private void LoadCollectionFromFile()
        {
            //Check to see if our file exists
            if (System.IO.File.Exists(mPathToHistory))
            {
                // deserialize binary file to list
                HistoryFileList = OpenFile(mPathToHistory);
                if (HistoryFileList == null) { HistoryFileList = new List<PumpHistory>(); }
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so each save rewrites the whole list.
        /// Failures are logged, not rethrown.
        /// </summary>
        private void SaveFile(string filename)
        {
            try
            {
                //create new instance of binary formatter

                BinaryFormatter formatter = new BinaryFormatter();
                //using file stream open the provided file for serializing

                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    //Serialize the entire resource object including its state in the file
                    formatter.Serialize(fs, HistoryFileList);
                }
            }
            catch (Exception exp)
            {
                PLHelper.HandleException(this, exp, ExceptionInd.Log);
            }
        }

        /// <summary>
        /// The stream is opened before the try. A missing or locked file therefore throws to the
        /// caller, while a deserialization failure is logged and returns null.
        /// </summary>
        private List<PumpHistory> OpenFile(string filename)
        {            
            List<PumpHistory> collection = null;
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);

            try
            {


                //create a BinaryFormatter
                BinaryFormatter formatter = new BinaryFormatter();

                // provide a SerializationBinder
                formatter.Binder = new DeserializationBinder();

                //deserialize data back into our Collection
                collection = (List<PumpHistory>)formatter.Deserialize(fs);
                return collection;
            }
            catch (Exception exp)
            {
                PLHelper.HandleException(null, exp, ExceptionInd.Log);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
            return collection;
        }


    }

}
