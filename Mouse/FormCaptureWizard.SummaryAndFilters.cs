/*
 * Fills the wizard's summary grid from the connection info, the form's option controls and the
 * capture options, and turns the capture filter list into SQL INSERT commands for an
 * exclude-filter table. FillSummary mostly copies control states and mCaptureOptions into row
 * values and visibility, but it also checks ceLater, rebinds the filter binding source and hides
 * wiSubmit. AddFilterCommands builds one INSERT per filter but does not run them, and it calls
 * GetFilterItemSQL to turn each FilterItem into a session-count query. Both query builders switch
 * V$SESSION to GV$SESSION when the connection reports a cluster.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid.Rows;
using Devart.Data.Oracle;

namespace Mouse
{
    public partial class FormCaptureWizard : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Rebuilds every summary row, including the filter child rows, so it can be called again
        /// after the user goes back and changes options.
        /// </summary>
        private void FillSummary()
        {
            //Database
            if (mCaptureServerInfo.Connection.ConnInfo.UseTNS)
            {
                // A TNS connection is shown as a single database name and version row, so the
                // host, port, service name and SID rows are hidden.
                erDatabase.Properties.Value = string.Format("{0} ({1})", mCaptureServerInfo.DatabaseName, mCaptureServerInfo.Version);
                erHost.Visible = false;
                erPort.Visible = false;
                erServiceName.Visible = false;
                erSID.Visible = false;
            }
            else
            {
                erDatabase.Visible = false;
                erHost.Properties.Value = mCaptureServerInfo.Connection.ConnInfo.HostName;
                // Index places host, port and then the service name or SID at positions 0, 1 and
                // 2. Only one of service name or SID is visible at a time.
                erHost.Index = 0;
                erPort.Properties.Value = mCaptureServerInfo.Connection.ConnInfo.Port.ToString();
                erPort.Index = 1;
                if (mCaptureServerInfo.Connection.ConnInfo.UseServiceName)
                {
                    erSID.Visible = false;
                    erServiceName.Visible = true;
                    erServiceName.Properties.Value = mCaptureServerInfo.Connection.ConnInfo.ServiceName;
                    erServiceName.Index = 2;
                }
                else
                {
                    erServiceName.Visible = false;
                    erSID.Visible = true;
                    erSID.Properties.Value = mCaptureServerInfo.Connection.ConnInfo.SID;
                    erSID.Index = 2;
                }
            }

            erLoggedInAs.Properties.Value = mCaptureServerInfo.Connection.ConnInfo.Login.ToUpper();


            erState.Properties.Value = "Ready to be started on CAPTURE click";
            erEndTime.Properties.Value = "Not determined";
            erTracePattern.Properties.Value = teTracePattern.Text;
            erSharedDir.Properties.Value = beSharedDir.Text;
            erClientSharedDir.Properties.Value = beClientDir.Text;
            erCaptureMethod.Properties.Value = ceTraceFile.Checked ? "TraceFiles" : "FGAC";
            erLocalAccessOnly.Properties.Value = ceLocalAccess.Checked ? "Yes" : "No";
            erAWR.Properties.Value = ceAWR.Checked ? "Yes" : "No";
            erADDM.Properties.Value = ceADDM.Checked ? "Yes" : "No";
            erSTATSPACK.Properties.Value = ceStatsPack.Checked ? "Yes" : "No";

            string schemasNames;
            if (!ExportEntireDB && !ExportSelectedSchema)
            {
                erExportType.Properties.Value = "Don't perform EXPORT";
                erExportSchemas.Visible = false;
                erExportAddRelated.Visible = false;
            }
            else if (ExportEntireDB)
            {
                erExportType.Properties.Value = "EXPORT entire database";
                erExportSchemas.Visible = false;
                erExportAddRelated.Visible = false;
            }
            else if (ExportSelectedSchema)
            {
                erExportType.Properties.Value = "EXPORT selected schemas";
                erExportSchemas.Visible = true;
                erExportAddRelated.Visible = true;
                // Joins the names with a leading ", " and then drops the first two characters. For
                // example, A and B give ", A, B" and then "A, B". An empty list stays "", because
                // its length is not above 2.
                schemasNames = "";
                foreach (Schema item in mCaptureOptions.ExportedSchemas)
                {
                    schemasNames += ", " + item.Name;
                }
                if (schemasNames.Length > 2)
                {
                    schemasNames = schemasNames.Substring(2);
                }
                erExportSchemas.Properties.Value = schemasNames;
                erExportAddRelated.Properties.Value = ExportAutoSchemas ? "Yes" : "No";
            }
            else
            {
                erExportType.Properties.Value = "Not specified";
            }
            
            erCaptureType.Properties.Value = ceCaptureDatabase.Checked ? "CAPTURE entire database" : "CAPTURE selected schemas";
            erSchemas.Visible = ceSchemas.Checked;



            // Uses the same join as the export list but on ChoosenSchemas.
            if (ceSchemas.Checked)
            {
                schemasNames = "";
                foreach (Schema item in mCaptureOptions.ChoosenSchemas)
                {
                    schemasNames += ", " + item.Name;
                }
                if (schemasNames.Length > 2)
                {
                    schemasNames = schemasNames.Substring(2);
                }
                erSchemas.Properties.Value = schemasNames;


                // When selected schemas are exported, the export row is overwritten with the
                // captured schema list, so the two rows show the same names.
                if (ExportSelectedSchema)
                {
                    erExportSchemas.Properties.Value = schemasNames;
                }
            }

            // Child rows are cleared first so that repeated calls don't pile up duplicate filter
            // rows.
            crFilter.ChildRows.Clear();

            foreach (FilterItem item in mCaptureOptions.CaptureFilter)
            {
                EditorRow row = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
                row.Properties.Caption = item.Attribute.ToString();
                row.Properties.Value = string.Format("{0} {1}", item.Condition, item.Value);
                crFilter.ChildRows.Add(row);
            }

            if (ceImmediately.Checked)
            {
                erScheduleType.Properties.Value = "Immediately";
                erScheduleStartName.Visible = false;
                erStartTime.Visible = false;
            }
            else
            {
                ceLater.Checked = true; //We must select that couse raplay doesn't work with manual option
                erScheduleType.Properties.Value = "Later";
                erScheduleStartName.Visible = true;
                erScheduleStartName.Properties.Value = teJobName.Text;
                erStartTime.Visible = true;
                // The date part of deDate is combined with the time from teTime, which may hold a
                // TimeSpan or a DateTime. For example, a date at midnight plus 14:30 gives that
                // day at 14:30, formatted with the default DateTime.ToString.
                erStartTime.Properties.Value = ((DateTime)deDate.EditValue).Date.Add(teTime.EditValue is TimeSpan ? (TimeSpan)teTime.EditValue : ((DateTime)teTime.EditValue).TimeOfDay).ToString();
            }
            erManuallyStartCaptureAfterExport.Properties.Value = ceManuallyStartCaptureAfterExport.Checked ? "Yes" : "No";
            // Values are written without padding, so 2 hours and 5 minutes show as "2:5".
            erScheduleStopAfter.Properties.Value = string.Format("{0}:{1}", zTBCHours.Value, zTBCMinutes.Value);

            erDropPackageAtCompletion.Properties.Value = ceAutoDropPackage.Checked ? "Yes" : "No";

            // Rebinds the binding source to the current filter list.
            filterItemBindingSource.DataSource = mCaptureOptions.CaptureFilter;
            wiSubmit.Visible = false;
        }

        /// <summary>
        /// Appends commands to the caller's list without executing them. The fixed default filter
        /// comes first, followed by one command per capture filter in list order.
        /// </summary>
        private void AddFilterCommands(System.Collections.Generic.List<OracleCommand> commands)
        {
            OracleCommand command;
            //Add default filter Fro BFACTORY
            string filter = "SELECT COUNT(1) FROM V$SESSION WHERE (AUDSID = :1) AND (PROGRAM = ''BFactory.exe'' OR MODULE = ''BFactory.exe'')";
            if (mCaptureServerInfo.Connection.IsCluster())
            {
                filter = filter.Replace("V$SESSION", "GV$SESSION");
            }
            // Each stored FILTER value is a full query that counts matching sessions for the
            // AUDSID bound to :1.
            command = new OracleCommand(string.Format("INSERT INTO QUEST_BMF_EXCLUDE_FILTER (FILTER) VALUES('{0}')", filter));
            command.CommandType = CommandType.Text;
            commands.Add(command);

            foreach (FilterItem item in mCaptureOptions.CaptureFilter)
            {
                command = new OracleCommand(string.Format("INSERT INTO QUEST_BMF_EXCLUDE_FILTER (FILTER) VALUES('{0}')", GetFilterItemSQL(item)));
                command.CommandType = CommandType.Text;
                commands.Add(command);
            }
        }

        /// <summary>
        /// Builds a session-count query text for one filter. It also changes the item itself,
        /// because quotes are removed from item.Value on the shared FilterItem.
        /// </summary>
        private string GetFilterItemSQL(FilterItem item)
        {
            item.Value = item.Value.Replace("'", "");
            string result = string.Empty;
            string sqlOperator = "";
            // A condition outside these four cases leaves the operator empty.
            switch (item.Condition.Filter)
            {
                case ConditionInd.Equal:
                    sqlOperator = "=";
                    break;
                case ConditionInd.NotEqual:
                    sqlOperator = "<>";
                    break;
                case ConditionInd.Like:
                    sqlOperator = "LIKE";
                    break;
                case ConditionInd.NotLike:
                    sqlOperator = "NOT LIKE";
                    break;
            }

            // A role filter does not compare a session column. It matches usernames granted a role
            // that satisfies the operator, and it excludes users listed in the traced-users table.
            if (item.Attribute.Filter == CaptureFilerInd.Role)
            {
                string tracedUsersQuery = "(SELECT user_name FROM QUEST_BMF_CAPTURE_TRACE_USERS)";
                result = string.Format("SELECT COUNT(1) FROM V$SESSION WHERE (AUDSID = :1) \r\n                      AND (USERNAME NOT IN {0})\r\n                      AND (USERNAME IN (SELECT grantee FROM  dba_role_privs WHERE GRANTED_ROLE {1} ''{2}''))", tracedUsersQuery, sqlOperator, item.Value.ToUpper());
                if (mCaptureServerInfo.Connection.IsCluster())
                {
                    result = result.Replace("V$SESSION", "GV$SESSION");
                }
                return result;
            }

            // An attribute outside these cases leaves the field empty. Text columns are
            // upper-cased so they match the upper-cased value.
            string field = "";
            switch (item.Attribute.Filter)
            {
                case CaptureFilerInd.Action:
                    field = "UPPER(ACTION)";
                    break;
                case CaptureFilerInd.Module:
                    field = "UPPER(MODULE)";
                    break;
                case CaptureFilerInd.Program:
                    field = "UPPER(PROGRAM)";
                    break;
                case CaptureFilerInd.Service:
                    field = "UPPER(SERVICE_NAME)";
                    break;
                case CaptureFilerInd.SessionID:
                    field = "SID";
                    break;
                case CaptureFilerInd.User:
                    field = "USERNAME";
                    break;
            }
            string quote = "''";
            // For example, Module with Like and "app%" gives UPPER(MODULE) LIKE ''APP%''. The
            // doubled quotes become single quotes once the text is stored by the INSERT literal.
            result = field + " " + sqlOperator + " " + string.Format("{1}{0}{1}", item.Value.ToUpper(), quote);

            // Wraps the condition in a count over sessions with AUDSID equal to :1, so the stored
            // query counts whether that session matches.
            result = string.Format("SELECT COUNT(1) FROM V$SESSION WHERE (AUDSID = :1) AND ({0})", result);
            if (mCaptureServerInfo.Connection.IsCluster())
            {
                result = result.Replace("V$SESSION", "GV$SESSION");
            }
            return result;
        }
    }
}
