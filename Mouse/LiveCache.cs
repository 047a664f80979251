/*
 * Polls an Oracle connection in the background and keeps a snapshot of traced sessions, session
 * counts, capture project parameters and server time. DoUpdateCache starts a BackgroundWorker
 * whose work runs UpdateCache while holding LockedObject; before each query it checks the
 * connection's Hiding flag and the worker's cancellation, and ReleaseResources is what requests
 * that cancellation. Once the queries start, a finally block raises CacheUpdated with a
 * LiveCacheArgs marked Passed, Failed or ConnectionCantBeOpenned and then clears Updating.
 * TraceActivityItem is a serializable record pairing a time with two session counts.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Collections;
using Devart.Data.Oracle;
using System.ComponentModel;

namespace Mouse
{
    [Serializable]
	public class TraceActivityItem
	{
		private DateTime mTick;	
		private int mNonTraceSessionsCount;
		private int mTraceSessionsCount;

        public DateTime Tick
		{
			get { return mTick; }
			set { mTick = value; }
		}

        public int NonTraceSessionsCount
		{
			get { return mNonTraceSessionsCount; }
			set { mNonTraceSessionsCount = value; }
		}

        public int TraceSessionsCount
		{
			get { return mTraceSessionsCount; }
			set { mTraceSessionsCount = value; }
		}
	}

    public class LiveCache
    {
        private DataTable mSessions;
        private int mAllSessionsCount;
        private int mTraceSessionsCount;
        /// <summary>
        /// Holds the local clock time until an update reads the server time.
        /// </summary>
        private DateTime mCurrentServerTime = DateTime.Now;
        /// <summary>
        /// Each update replaces this with a new table instead of clearing it, so a reference taken
        /// earlier keeps seeing the previous snapshot.
        /// </summary>
        private Hashtable mProjectActivity = new Hashtable();
        private bool mUpdating;
        private MouseConnection mConnection;
        /// <summary>
        /// Replaced by each DoUpdateCache call before the work starts; UpdateCache polls its
        /// CancellationPending between queries.
        /// </summary>
        private BackgroundWorker mWorker;
        [NonSerialized]
        private Object m_LockedObject = new object();
        private bool mWasInitiallyUpdated = false;

        EventHandlerAdv mCacheUpdated;

        /// <summary>
        /// Creates the lock object again if the field is null, so callers always get a non-null
        /// monitor; UpdateCache holds it for its whole run, and outside code can take the same lock
        /// to read the fields without an update changing them halfway.
        /// </summary>
        public Object LockedObject
        {
            get
            {
                if (m_LockedObject == null)
                {
                    m_LockedObject = new Object();
                }                
                return m_LockedObject;
            }

        }

        public DataTable Sessions
        {
            get { return mSessions; }
            set { mSessions = value; }
        }

        public int AllSessionsCount
        {
            get { return mAllSessionsCount; }
            set { mAllSessionsCount = value; }
        }

        public int TraceSessionsCount
        {
            get { return mTraceSessionsCount; }
            set { mTraceSessionsCount = value; }
        }

        public DateTime CurrentServerTime
        {
            get { return mCurrentServerTime; }
            set { mCurrentServerTime = value; }
        }

        public Hashtable ProjectActivity
        {
            get { return mProjectActivity; }
            set { mProjectActivity = value; }
        }

        public bool Updating
        {
            get { return mUpdating; }
            set { mUpdating = value; }
        }

        public MouseConnection Connection
        {
            get { return mConnection; }
            set { mConnection = value; }
        }

        public bool WasInitiallyUpdated
        {
            get { return mWasInitiallyUpdated; }
            set { mWasInitiallyUpdated = value; }
        }

        /// <summary>
        /// Synchronized add and remove lock on the LiveCache instance itself, not on LockedObject,
        /// so handlers can be attached or removed from another thread while the worker is running.
        /// </summary>
        public event EventHandlerAdv CacheUpdated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mCacheUpdated += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mCacheUpdated -= value;
            }
        }                

        void UpdateCache()    
        {
            lock(LockedObject) {
                Updating = true;
                LiveCacheArgs args = new LiveCacheArgs();
                args.State = LiveCacheState.Passed;

                try
                {
                    // Keeps only sessions with a positive audsid for which the capture package's
                    // ACTIVE_TRACE_PASSED function returns 'TRUE'.
                    String sessionsSql = "SELECT * FROM V$SESSION WHERE audsid > 0 " +
                                  "AND quest_bmf_capture.ACTIVE_TRACE_PASSED(audsid)='TRUE'";

                    String traceCountSql = "SELECT count(1) as ACTIVE FROM V$SESSION WHERE SQL_TRACE <> 'DISABLED'";
                    String allCountSql = "SELECT count(1) as ALLSessions FROM V$SESSION";
                    // Only project rows with PARAM_NUM up to 3 are read into ProjectActivity.
                    String projectSql = "SELECT PARAM_NAME, PARAM_NUM, PARAM_1, PARAM_2, PARAM_3 FROM QUEST_BMF_CAPTURE_PROJECT " +
                                  "WHERE PARAM_NUM <= 3";
                    String errorsSql = "SELECT * FROM QUEST_BMF_CAPTURE_ERRORS";
                    String deleteErrorsSql = "DELETE FROM QUEST_BMF_CAPTURE_ERRORS";

                    // On a cluster the three session queries are pointed at the GV$ views, which
                    // cover every instance instead of only the current one.
                    if (mConnection.IsCluster())
                    {
                        sessionsSql = sessionsSql.Replace("V$SESSION", "GV$SESSION");
                        traceCountSql = traceCountSql.Replace("V$SESSION", "GV$SESSION");
                        allCountSql = allCountSql.Replace("V$SESSION", "GV$SESSION");
                    }

                    if (mConnection.CanConnectionBeOpened())
                    {
                        OracleVersion oracleVersion = new OracleVersion(PLExt.GetVersion(mConnection.GetCurrentOracleVersion()));
                        // Servers older than 10.2 skip the three session queries, so Sessions and
                        // both counts keep their previous values while project data is still read.
                        bool isOldVersion = oracleVersion < new OracleVersion(10, 2);
                        IDataReader rdr = null;

                        try
                        {
                            // Without the capture package nothing is queried, yet the return still
                            // goes through finally and subscribers receive a Passed result.
                            if (!mConnection.IsPackageExists()) 
                                return;

                            if (!isOldVersion)
                            {
                                // Hiding and pending cancellation are checked before every query,
                                // so a hide or ReleaseResources stops the run at the next step
                                // rather than during a query already running.
                                if (!mConnection.Hiding && !mWorker.CancellationPending)
                                {
                                    try
                                    {
                                        mSessions = mConnection.ExecuteQuery(ref sessionsSql);
                                    }
                                    catch
                                    {
                                        // A failing session query only clears Sessions and lets
                                        // the counts still run; a failure in any later query
                                        // reaches the catch blocks below and reports Failed.
                                        mSessions = null;
                                    }

                                    if (!mConnection.Hiding && !mWorker.CancellationPending)
                                    {
                                        mTraceSessionsCount =
                                            Convert.ToInt32(mConnection.ExecuteScalar(ref traceCountSql));
                                        if (!mConnection.Hiding && !mWorker.CancellationPending)
                                        {
                                            mAllSessionsCount =
                                                Convert.ToInt32(mConnection.ExecuteScalar(ref allCountSql));
                                        }
                                    }
                                }
                            }

                            if (!mConnection.Hiding && !mWorker.CancellationPending)
                            {
                                rdr = mConnection.ExecuteReader(ref projectSql, null);
                                mProjectActivity = new Hashtable();
                                // The new table is already reachable through ProjectActivity, so
                                // readers that lock the same table object wait until it has been
                                // filled.
                                lock (mProjectActivity)
                                {
                                    while (rdr.Read())
                                    {
                                        // The first row for a PARAM_NAME wins and later duplicates
                                        // are skipped; null PARAM_1, PARAM_2 and PARAM_3 become an
                                        // empty string, 0 and the default DateTime.
                                        if (!mProjectActivity.ContainsKey(
                                                rdr["PARAM_NAME"].ToString()))
                                        {
                                            mProjectActivity.Add(
                                                rdr["PARAM_NAME"].ToString(),
                                                new ProjectState(
                                                    Convert.ToInt32(rdr["PARAM_NUM"]),
                                                    rdr["PARAM_1"] == DBNull.Value ? "" : rdr["PARAM_1"].ToString(),
                                                    rdr["PARAM_2"] == DBNull.Value ? 0 : Convert.ToInt32(rdr["PARAM_2"]),
                                                    rdr["PARAM_3"] != DBNull.Value ? (DateTime)rdr["PARAM_3"] : new DateTime()
                                                    ));
                                        }

                                        if (mConnection.Hiding || mWorker.CancellationPending)
                                        {
                                            rdr.Close();
                                            return;
                                        }
                                    }
                                    rdr.Close();

                                    int errorCount = 0;

                                    if (!mConnection.Hiding && !mWorker.CancellationPending)
                                    {
                                        rdr = mConnection.ExecuteReader(ref errorsSql, null);
                                        // Read runs before the count test, so rows are logged
                                        // while errorCount is 0 through 5; after six rows
                                        // errorCount is 6 and the loop ends, logging at most six
                                        // rows per run.
                                        while (rdr.Read() && errorCount <= 5)
                                        {
                                            PLHelper.Log(string.Format("ERROR: {0} {1} {2}", rdr["RAISEDAT"], rdr["CODE"], rdr["MSG"]));
                                            PLHelper.Log(string.Format("BACKTRACE: {0}", rdr["BACKTRACE"]));

                                            errorCount++;
                                            
                                            if (mConnection.Hiding || mWorker.CancellationPending)
                                            {
                                                rdr.Close();
                                                return;
                                            }
                                        }
                                        rdr.Close();

                                        // The delete empties the whole error table whenever at
                                        // least one row was read, so rows beyond the six logged
                                        // ones are removed without being logged.
                                        if (errorCount > 0)
                                        {
                                            mConnection.ExecuteNonQuery(ref deleteErrorsSql);
                                        }
                                    }

                                    if (mConnection.Hiding || mWorker.CancellationPending)
                                    {
                                        return;
                                    }

                                    // INSTANCE and ORACLE_VERSION fall back to the connection's
                                    // database name and the parsed server version only when the
                                    // project table had no row with that name.
                                    if (!mProjectActivity.ContainsKey("INSTANCE"))
                                    {
                                        mProjectActivity.Add("INSTANCE", new ProjectState(1, mConnection.ConnInfo.Database, 0, new DateTime()));
                                    }

                                    string currentVersion = PLExt.GetVersion(mConnection.GetCurrentOracleVersion());
                                    if (!mProjectActivity.ContainsKey("ORACLE_VERSION"))
                                    {
                                        mProjectActivity.Add("ORACLE_VERSION", new ProjectState(1, currentVersion, 0, new DateTime()));
                                    }

                                    if (!mConnection.Hiding && !mWorker.CancellationPending)
                                    {
                                        // A null server time falls back to the local clock, and
                                        // only reaching this point marks the cache as initially
                                        // updated.
                                        mCurrentServerTime = mConnection.GetCurrentServerTime() ?? DateTime.Now;
                                        WasInitiallyUpdated = true;
                                        if (!mConnection.Hiding && !mWorker.CancellationPending)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        catch (ThreadAbortException ex)
                        {
                            // Both catches close any open reader, log the exception, attach it to
                            // the event arguments and mark the run Failed.
                            if (rdr != null) { rdr.Close(); }
                            PLHelper.HandleException(this, ex, ExceptionInd.Log);
                            args.ExecException = ex;
                            args.State = LiveCacheState.Failed;
                        }
                        catch (Exception ex)
                        {
                            if (rdr != null) { rdr.Close(); }
                            PLHelper.HandleException(this, ex, ExceptionInd.Log);
                            args.ExecException = ex;
                            args.State = LiveCacheState.Failed;
                        }
                    }
                    else
                    {
                        // When the connection cannot be opened no query runs, and subscribers
                        // receive this state instead of Passed.
                        args.State = LiveCacheState.ConnectionCantBeOpenned;
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures outside the inner try, such as the cluster check or the
                    // version lookup.
                    PLHelper.HandleException(this, ex, ExceptionInd.Log);
                    args.ExecException = ex;
                    args.State = LiveCacheState.Failed;
                }
                finally
                {
                    // The event is raised inside the lock on the worker thread, so handlers run
                    // while LockedObject is held and Updating is cleared only after they return.
                    if (mCacheUpdated != null)
                    {
                        mCacheUpdated(this, new EventArgsAdv(args));
                    }

                    Updating = false;
                }
            }
        }

        /// <summary>
        /// Starts a new worker only when no update is in progress; otherwise the call does nothing
        /// and raises no event.
        /// </summary>
        public void DoUpdateCache() 
        {
            if (Updating == false)
            {
                mWorker = new BackgroundWorker();
                mWorker.DoWork += 
                    new System.ComponentModel.DoWorkEventHandler(StartUpdateCache);
                mWorker.WorkerSupportsCancellation = true;
                mWorker.RunWorkerAsync();
            }
        }

        private void StartUpdateCache(object sender, DoWorkEventArgs e)
        {
            UpdateCache();
        }

        /// <summary>
        /// Only requests cancellation; UpdateCache notices it at its next check and still raises
        /// CacheUpdated before it ends.
        /// </summary>
        public void ReleaseResources()
        {
            if (mWorker != null)
            {
                mWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Empties the current project table and session rows in place, unlike an update, which
        /// swaps in a new table; the counts and the server time are left unchanged.
        /// </summary>
        public void DoClearCache()
        {
            mProjectActivity.Clear();
            if (mSessions != null)
            {
                mSessions.Clear();
            }
        }
    }
}
