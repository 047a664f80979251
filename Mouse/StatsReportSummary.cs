using System;
using System.Collections.Generic;


namespace Mouse
{
	public class StatsReportSummary
	{
		public Dictionary<string, RepPairItem> ServerInformation { get; set; }
		public Dictionary<string, RepPairItem> ServerConfiguration { get; set; }
		public Dictionary<string, RepPairItem> InstanceEfficiency { get; set; }
		public Dictionary<string, RepPairItem> TimedEvents { get; set; }
		public Dictionary<string, RepPairItem> SQLByCPU { get; set; }
		public SortedDictionary<string, RepPairItem> LoadProfile { get; set; }
		public Dictionary<string, RepPairItem> WaitEventHistogram { get; set; }
		public SortedDictionary<string, RepPairItem> WaitEvent { get; set; }
		public Dictionary<string, RepPairItem> Snapshot { get; set; }
		public Dictionary<RepPairID, RepPairItem> TablespaceIO { get; set; }

        public string ProjectName { get; set; }
        public string OutputFile { get; set; }
        public string PerformanceText { get; set; }
        public string WorkloadText { get; set; }
        public string OverallResult { get; set; }
        public string BmfVersion { get; set; }
        public string RunStartTime { get; set; }
        public string RunEndTime { get; set; }
        public string ElapsedTime { get; set; }
        public bool ShowPreview { get; set; }
        public bool RemoveSlashes { get; set; }

		public string SourceStaticsFilePath { get; set; }
		public string TargetStaticsFilePath { get; set; }

        private StatsReport mSource;
        public StatsReport Source
        {
            get
            {
                if (mSource == null)
                {
                    mSource = new StatsReport();
                }
                return mSource;
            }
            set { mSource = value; }
        }

        private StatsReport mTarget;
		public StatsReport Target
		{
			get
			{
                if (mTarget == null)
                {
                    mTarget = new StatsReport();
                }
                return mTarget;
			}
			set { mTarget = value; }
		}

		public void AssemblePairs()
		{
			/* Server Information */
			this.ServerInformation = new Dictionary<string, RepPairItem>();

			this.ServerInformation.Add("Hostname", new RepPairItem(this.Source.HostName, this.Target.HostName));
			this.ServerInformation.Add("# of CPUs", new RepPairItem(this.Source.NumOfCpu, this.Target.NumOfCpu));
			this.ServerInformation.Add("Memory", new RepPairItem(this.Source.Memory, this.Target.Memory));

			/* Server Configuration */
			this.ServerConfiguration = new Dictionary<string, RepPairItem>();

            ProcessStringPair(this.ServerConfiguration, this.Source.InitParameters, this.Target.InitParameters,
                200, true);

			/* Instance Efficiency Percentage */
			this.InstanceEfficiency = new Dictionary<string, RepPairItem>();

			this.InstanceEfficiency.Add("Buffer Nowait",
				new RepPairItem(this.Source.BufferNowait, this.Target.BufferNowait));
			this.InstanceEfficiency.Add("Redo Nowait",
				new RepPairItem(this.Source.RedoNowait, this.Target.RedoNowait));
			this.InstanceEfficiency.Add("Buffer Hit",
				new RepPairItem(this.Source.BufferHit, this.Target.BufferHit));

			/* Top 5 Timed Events */
			this.TimedEvents = new Dictionary<string, RepPairItem>();

            ProcessStringPair(this.TimedEvents, this.Source.TimedEvents, this.Target.TimedEvents,
                150, false);

			/* Top 5 SQLs By CPU Time */
			this.SQLByCPU = new Dictionary<string, RepPairItem>();

            ProcessStringPair(this.SQLByCPU, this.Source.TopSqlbyCpu, this.Target.TopSqlbyCpu,
                5, false);

			/* Load Profile */
			this.LoadProfile = new SortedDictionary<string, RepPairItem>();

            ProcessProfilePair(this.LoadProfile, this.Source.LoadProfile, this.Target.LoadProfile,
                200);

			/* Wait Event Histogram */
			this.WaitEventHistogram = new Dictionary<string, RepPairItem>();

            ProcessWaitEventHistogramPair(this.WaitEventHistogram, this.Source.WaitEvntHistogram,
                this.Target.WaitEvntHistogram, 10);

			/* Tablespace IO Stats */
			this.TablespaceIO = new Dictionary<RepPairID, RepPairItem>();

            ProcessTablespaceIOPair(this.TablespaceIO, this.Source.TSIo, this.Target.TSIo,
                500);

			/* Top 5 Wait Events */
			this.WaitEvent = new SortedDictionary<string, RepPairItem>();

            ProcessWaitEventPair(this.WaitEvent, this.Source.WaitEvent, this.Target.WaitEvent,
                5);

			/*Statistics Snapshot Summary */
			this.Snapshot = new Dictionary<string, RepPairItem>();

            ProcessStatisticPair(this.Snapshot, this.Source.Snapshot, this.Target.Snapshot,
                12);
		}

        private object GetValueByLengthKey(System.Collections.IDictionary iDictionary,
            string keyParameter, int pos)
        {
            if (iDictionary.Contains(keyParameter))
			{
                return iDictionary[keyParameter];
			}

            if (keyParameter.Length > pos)
            {
                string s = GetSubstring(keyParameter, 0, pos);

                if (iDictionary.Contains(s))
                {
                    return iDictionary[s];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
		}

        private object GetValueByLengthKey2(System.Collections.IDictionary iDictionary,
            string keyParameter)
        {
            if (iDictionary.Contains(keyParameter))
            {
                return iDictionary[keyParameter];
            }

            foreach (string key in iDictionary.Keys)
            {
                if (key.StartsWith(keyParameter))
                {
                    return iDictionary[key];
                }
            }

            return null;
        }

        // Key of the target entry paired with keySource: the same name, else the longer target name it begins
        // (GetValueByLengthKey2), else the source name cut to the target names' length (GetValueByLengthKey)
        private string GetPairedKey(System.Collections.IDictionary target, string keySource, int len)
        {
            if (target.Contains(keySource))
            {
                return keySource;
            }
            foreach (string key in target.Keys)
            {
                if (key.StartsWith(keySource))
                {
                    return key;
                }
            }
            return GetSubstring(keySource, 0, len);
        }

        private string GetSubstring(string input, int index, int len)
        {
            // '- Index incorrect or outside of string length.
            if (index > input.Length)
            {
                return string.Empty;
            }
            // '- Index correct, however desired length longer than string.
            else if ((index + len) > input.Length)
            {
                return input.Substring(index);
            }
            // '- Index correct and length shorter or equal to string.
            else
            {
                return input.Substring(index, len);
            }
        }

        private void ProcessStringPair(System.Collections.Generic.Dictionary<string, RepPairItem> pair,
            System.Collections.IDictionary source, System.Collections.IDictionary target,
            int limit, bool handleSlashes)
        {
            int lengthSource = -1;
            int lengthTarget = -1;

            foreach (string key in source.Keys)
            {
                if (key.Length > lengthSource)
                {
                    lengthSource = key.Length;
                }
            }

            foreach (string key in target.Keys)
            {
                if (key.Length > lengthTarget)
                {
                    lengthTarget = key.Length;
                }
            }

            int currentLength = -1;
            if (lengthSource < lengthTarget || lengthTarget == -1)
            {
                if (lengthSource > 0)
                {
                    currentLength = lengthSource;
                }
            }

            if (lengthTarget <= lengthSource || lengthSource == -1)
            {
                if (lengthTarget > 0)
                {
                    currentLength = lengthTarget;
                }
            }

            if (currentLength > 0)
            {
                List<string> processed = new List<string>();
                List<string> processed2 = new List<string>();

                object valTarget;
                foreach (string keySource in source.Keys)
                {
                    if (processed.Count >= limit) break;

                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = GetValueByLengthKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = GetValueByLengthKey2(target, keySource);
                    }

                    RepPairItem itemPair = new RepPairItem(source[keySource], valTarget);

                    string sValue = source[keySource] as string;
                    if ((sValue != null) && (sValue.Contains("\\") || sValue.Contains("/")) /* also eliminate nulls */)
                    {
                        /* don'tt include dir info param */
                    }
                    else
                    {
                        pair.Add(keySource, itemPair);
                        processed.Add(keySource);

                        if (itemPair.Target != null)
                        {
                            processed2.Add(GetPairedKey(target, keySource, currentLength));
                        }
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    if (processed2.Count >= limit) break;

                    if (!processed2.Contains(keyTarget) && !source.Contains(keyTarget))
                    {
                        string sValue = target[keyTarget] as string;
                        if (sValue != null && (sValue.Contains("\\") || sValue.Contains("/")) /* also eliminate nulls */)
                        {
                            /* don'tt include dir info param */
                        }
                        else
                        {
                            RepPairItem iPair = new RepPairItem(null, target[keyTarget]);
                            pair.Add(keyTarget, iPair);
                            processed2.Add(keyTarget);
                        }
                    }
                }
            }
        }

        private void ProcessProfilePair(SortedDictionary<string, RepPairItem> pair,
            System.Collections.IDictionary source, System.Collections.IDictionary target,
            int limit)
        {
            int lengthSource = -1;
            int lengthTarget = -1;

            foreach (string key in source.Keys)
            {
                if (key.Length > lengthSource)
                {
                    lengthSource = key.Length;
                }
            }

            foreach (string key in target.Keys)
            {
                if (key.Length > lengthTarget)
                {
                    lengthTarget = key.Length;
                }
            }

            int currentLength = -1;
            if (lengthSource < lengthTarget || lengthTarget == -1)
            {
                if (lengthSource > 0)
                {
                    currentLength = lengthSource;
                }
            }

            if (lengthTarget <= lengthSource || lengthSource == -1)
            {
                if (lengthTarget > 0)
                {
                    currentLength = lengthTarget;
                }
            }

            if (currentLength > 0)
            {
                List<string> processed = new List<string>();
                List<string> processed2 = new List<string>();

                RepLoadProfile valTarget, sourceLP;
                foreach (string keySource in source.Keys)
                {
                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = (RepLoadProfile)GetValueByLengthKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = (RepLoadProfile)GetValueByLengthKey2(target, keySource);
                    }
                    sourceLP = (RepLoadProfile)source[keySource];

                    RepPairItem itemPair;
                    if (valTarget != null)
                    {
                        itemPair = new RepPairItem(sourceLP.PerSec, valTarget.PerSec);
                        string s = keySource + " (per second)";
                        pair.Add(s, itemPair);

                        itemPair = new RepPairItem(sourceLP.PerTrans, valTarget.PerTrans);
                        s = keySource + " (per transaction)";
                        pair.Add(s, itemPair);

                        processed.Add(keySource);

                        if (itemPair.Target != null)
                        {
                            processed2.Add(GetPairedKey(target, keySource, currentLength));
                        }
                    }
                    else
                    {
                        itemPair = new RepPairItem(sourceLP.PerSec, null);
                        string s = keySource + " (per second)";
                        pair.Add(s, itemPair);

                        itemPair = new RepPairItem(sourceLP.PerTrans, null);
                        s = keySource + " (per transaction)";
                        pair.Add(s, itemPair);

                        processed.Add(keySource);
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    if (!processed2.Contains(keyTarget) && !source.Contains(keyTarget))
                    {
                        valTarget = (RepLoadProfile)target[keyTarget];

                        RepPairItem itemPair = new RepPairItem(null, valTarget.PerSec);
                        string s = keyTarget + " (per second)";
                        pair.Add(s, itemPair);

                        itemPair = new RepPairItem(null, valTarget.PerTrans);
                        s = keyTarget + " (per transaction)";
                        pair.Add(s, itemPair);

                        processed2.Add(keyTarget);

                        if (pair.Count >= limit) return;
                    }
                }
            }
        }

        private void ProcessWaitEventHistogramPair(System.Collections.Generic.Dictionary<string, RepPairItem> pair,
            System.Collections.IDictionary source, System.Collections.IDictionary target,
            int limit)
        {
            int lengthSource = -1;
            int lengthTarget = -1;

            foreach (string key in source.Keys)
            {
                if (key.Length > lengthSource)
                {
                    lengthSource = key.Length;
                }
            }

            foreach (string key in target.Keys)
            {
                if (key.Length > lengthTarget)
                {
                    lengthTarget = key.Length;
                }
            }

            int currentLength = -1;
            if (lengthSource < lengthTarget || lengthTarget == -1)
            {
                if (lengthSource > 0)
                {
                    currentLength = lengthSource;
                }
            }

            if (lengthTarget <= lengthSource || lengthSource == -1)
            {
                if (lengthTarget > 0)
                {
                    currentLength = lengthTarget;
                }
            }

            if (currentLength > 0)
            {
                List<string> processed = new List<string>();
                List<string> processed2 = new List<string>();

                RepWaitEventHistogram valTarget, sourceEH;
                foreach (string keySource in source.Keys)
                {
                    if (processed.Count >= limit) break;

                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = (RepWaitEventHistogram)GetValueByLengthKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = (RepWaitEventHistogram)GetValueByLengthKey2(target, keySource);
                    }
                    sourceEH = (RepWaitEventHistogram)source[keySource];

                    RepPairItem itemPair;
                    if (valTarget != null)
                    {
                        List<string> newList1 = new List<string>();
                        newList1.Add(sourceEH.Item1);
                        newList1.Add(sourceEH.Item2);
                        newList1.Add(sourceEH.Item3);
                        newList1.Add(sourceEH.Item4);
                        newList1.Add(sourceEH.Item5);
                        newList1.Add(sourceEH.Item6);
                        newList1.Add(sourceEH.Item7);
                        newList1.Add(sourceEH.Item8);
                        List<string> newList2 = new List<string>();
                        newList2.Add(valTarget.Item1);
                        newList2.Add(valTarget.Item2);
                        newList2.Add(valTarget.Item3);
                        newList2.Add(valTarget.Item4);
                        newList2.Add(valTarget.Item5);
                        newList2.Add(valTarget.Item6);
                        newList2.Add(valTarget.Item7);
                        newList2.Add(valTarget.Item8);
                        itemPair = new RepPairItem(newList1, newList2);
                        pair.Add(keySource, itemPair);

                        processed.Add(keySource);

                        if (itemPair.Target != null)
                        {
                            processed2.Add(GetPairedKey(target, keySource, currentLength));
                        }
                    }
                    else
                    {
                        itemPair = new RepPairItem(new List<string>() 
						{ sourceEH.Item1, sourceEH.Item2, sourceEH.Item3, sourceEH.Item4,
						sourceEH.Item5, sourceEH.Item6, sourceEH.Item7, sourceEH.Item8 }, null);
                        pair.Add(keySource, itemPair);

                        processed.Add(keySource);
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    if (processed2.Count >= limit) break;

                    if (!processed2.Contains(keyTarget) && !pair.ContainsKey(keyTarget))
                    {
                        valTarget = (RepWaitEventHistogram)target[keyTarget];

                        List<string> newList = new List<string>();
                        newList.Add(valTarget.Item1);
                        newList.Add(valTarget.Item2);
                        newList.Add(valTarget.Item3);
                        newList.Add(valTarget.Item4);
                        newList.Add(valTarget.Item5);
                        newList.Add(valTarget.Item6);
                        newList.Add(valTarget.Item7);
                        newList.Add(valTarget.Item8);
                        RepPairItem itemPair = new RepPairItem(null, newList);
                        pair.Add(keyTarget, itemPair);

                        processed2.Add(keyTarget);

                        if (pair.Count >= limit) return;
                    }
                }
            }
        }

        private void ProcessTablespaceIOPair(Dictionary<RepPairID, RepPairItem> pair,
            System.Collections.IDictionary source, System.Collections.IDictionary target,
            int limit)
        {
            List<string> processed = new List<string>();
            List<string> processed2 = new List<string>();

            RepPairItem itemPair;
            RepPairID rpId;
            string[] keys = new string[] { "Average Reads/ms", "Average Write/s (total)",
                "Buffer Waits"};

            foreach (string keySource in source.Keys)
            {
                RepTablespaceIO sourceTSIO = (RepTablespaceIO)source[keySource];
                RepTablespaceIO targetTSIO = null;
                if (target.Contains(keySource))
                {
                    targetTSIO = target[keySource] as RepTablespaceIO;
                }

                if (targetTSIO != null)
                {
                    itemPair = new RepPairItem(sourceTSIO.AvRead, targetTSIO.AvRead);
                    rpId = new RepPairID(keys[0], keySource);
                    pair.Add(rpId, itemPair);

                    itemPair = new RepPairItem(sourceTSIO.AvWrite, targetTSIO.AvWrite);
                    rpId = new RepPairID(keys[1], keySource);
                    pair.Add(rpId, itemPair);

                    itemPair = new RepPairItem(sourceTSIO.BufferWaits, targetTSIO.BufferWaits);
                    rpId = new RepPairID(keys[2], keySource);
                    pair.Add(rpId, itemPair);

                    processed.Add(keySource);

                    processed2.Add(keySource);

                    if (pair.Count >= limit) return;
                }
                else
                {
                    itemPair = new RepPairItem(sourceTSIO.AvRead, null);
                    rpId = new RepPairID(keys[0], keySource);
                    pair.Add(rpId, itemPair);

                    itemPair = new RepPairItem(sourceTSIO.AvWrite, null);
                    rpId = new RepPairID(keys[1], keySource);
                    pair.Add(rpId, itemPair);

                    itemPair = new RepPairItem(sourceTSIO.BufferWaits, null);
                    rpId = new RepPairID(keys[2], keySource);
                    pair.Add(rpId, itemPair);

                    processed.Add(keySource);

                    if (pair.Count >= limit) return;
                }
            }

            foreach (string keyTarget in target.Keys)
            {
                if (!processed2.Contains(keyTarget) && !source.Contains(keyTarget))
                {
                    RepTablespaceIO targetTSIO = (RepTablespaceIO)target[keyTarget];

                    itemPair = new RepPairItem(null, targetTSIO.AvRead);
                    rpId = new RepPairID(keys[0], keyTarget);
                    pair.Add(rpId, itemPair);

                    itemPair = new RepPairItem(null, targetTSIO.AvWrite);
                    rpId = new RepPairID(keys[1], keyTarget);
                    pair.Add(rpId, itemPair);

                    itemPair = new RepPairItem(null, targetTSIO.BufferWaits);
                    rpId = new RepPairID(keys[2], keyTarget);
                    pair.Add(rpId, itemPair);

                    processed2.Add(keyTarget);

                    if (pair.Count >= limit) return;
                }
            }
        }

        private void ProcessWaitEventPair(SortedDictionary<string, RepPairItem> pair,
            System.Collections.IDictionary source, System.Collections.IDictionary target,
            int limit)
        {
            int lengthSource = -1;
            int lengthTarget = -1;

            foreach (string key in source.Keys)
            {
                if (key.Length > lengthSource)
                {
                    lengthSource = key.Length;
                }
            }

            foreach (string key in target.Keys)
            {
                if (key.Length > lengthTarget)
                {
                    lengthTarget = key.Length;
                }
            }

            int currentLength = -1;
            if (lengthSource < lengthTarget || lengthTarget == -1)
            {
                if (lengthSource > 0)
                {
                    currentLength = lengthSource;
                }
            }

            if (lengthTarget <= lengthSource || lengthSource == -1)
            {
                if (lengthTarget > 0)
                {
                    currentLength = lengthTarget;
                }
            }

            string sWaitSource = "";
            foreach (string collKey in source.Keys)
            {
                RepWaitEvent rwe = (RepWaitEvent)source[collKey];
                foreach (string k in rwe.Columns.Keys)
                {
                    if (k.ToUpper().Contains("WAITS"))
                    {
                        sWaitSource = k;
                        break;
                    }
                }
                break;
            }

            string sWaitTarget = "";
            foreach (string collKey in target.Keys)
            {
                RepWaitEvent rwe = (RepWaitEvent)target[collKey];
                foreach (string k in rwe.Columns.Keys)
                {
                    if (k.ToUpper().Contains("WAITS"))
                    {
                        sWaitTarget = k;
                        break;
                    }
                }
                break;
            }

            if (currentLength > 0)
            {
                List<string> processed = new List<string>();
                List<string> processed2 = new List<string>();

                RepPairItem itemPair;
                RepWaitEvent valTarget, sourceWE;
                foreach (string keySource in source.Keys)
                {
                    if (processed.Count >= limit) break;

                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = (RepWaitEvent)GetValueByLengthKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = (RepWaitEvent)GetValueByLengthKey2(target, keySource);
                    }
                    sourceWE = (RepWaitEvent)source[keySource];

                    if (valTarget != null)
                    {
                        itemPair = new RepPairItem(sourceWE.Columns[sWaitSource],
                            valTarget.Columns[sWaitTarget]);
                        if (!pair.ContainsKey(sourceWE.Name))
                        {
                            pair.Add(sourceWE.Name, itemPair);

                            processed.Add(keySource);

                            if (itemPair.Target != null)
                            {
                                processed2.Add(GetPairedKey(target, keySource, currentLength));
                            }
                        }
                    }
                    else
                    {
                        itemPair = new RepPairItem(sourceWE.Columns[sWaitSource], null);
                        if (!pair.ContainsKey(sourceWE.Name))
                        {
                            pair.Add(sourceWE.Name, itemPair);

                            processed.Add(keySource);
                        }
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    if (!processed2.Contains(keyTarget) && !source.Contains(keyTarget))
                    {
                        if (processed2.Count >= limit) break;

                        valTarget = (RepWaitEvent)target[keyTarget];

                        itemPair = new RepPairItem(null, valTarget.Columns[sWaitTarget]);
                        if (!pair.ContainsKey(valTarget.Name))
                        {
                            pair.Add(valTarget.Name, itemPair);

                            processed2.Add(keyTarget);
                        }
                    }
                }
            }
        }

        private void ProcessStatisticPair(Dictionary<string, RepPairItem> pair,
            System.Collections.IDictionary source, System.Collections.IDictionary target,
            int limit)
        {
            int lengthSource = -1;
            int lengthTarget = -1;

            foreach (string key in source.Keys)
            {
                if (key.Length > lengthSource)
                {
                    lengthSource = key.Length;
                }
            }

            foreach (string key in target.Keys)
            {
                if (key.Length > lengthTarget)
                {
                    lengthTarget = key.Length;
                }
            }

            int currentLength = -1;
            if (lengthSource < lengthTarget || lengthTarget == -1)
            {
                if (lengthSource > 0)
                {
                    currentLength = lengthSource;
                }
            }

            if (lengthTarget <= lengthSource || lengthSource == -1)
            {
                if (lengthTarget > 0)
                {
                    currentLength = lengthTarget;
                }
            }

            string sWaitSource = "";
            string sIDSource = "";
            foreach (string collKey in source.Keys)
            {
                RepWaitEvent rwe = (RepWaitEvent)source[collKey];
                foreach (string k in rwe.Columns.Keys)
                {
                    if (k.ToUpper().Contains("SNAP TIME"))
                    {
                        sWaitSource = k;
                        break;
                    }
                }
                foreach (string k in rwe.Columns.Keys)
                {
                    if (k.ToUpper().Contains("SNAP ID"))
                    {
                        sIDSource = k;
                        break;
                    }
                }
                break;
            }

            string sWaitTarget = "";
            string sIDTarget = "";
            foreach (string collKey in target.Keys)
            {
                RepWaitEvent rwe = (RepWaitEvent)target[collKey];
                foreach (string k in rwe.Columns.Keys)
                {
                    if (k.ToUpper().Contains("SNAP TIME"))
                    {
                        sWaitTarget = k;
                        break;
                    }
                }
                foreach (string k in rwe.Columns.Keys)
                {
                    if (k.ToUpper().Contains("SNAP ID"))
                    {
                        sIDTarget = k;
                        break;
                    }
                }
                break;
            }

            if (currentLength > 0)
            {
                List<string> processed = new List<string>();
                List<string> processed2 = new List<string>();

                RepPairItem itemPair;
                RepWaitEvent valTarget, sourceWE;
                foreach (string keySource in source.Keys)
                {
                    if (processed.Count >= limit) break;

                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = (RepWaitEvent)GetValueByLengthKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = (RepWaitEvent)GetValueByLengthKey2(target, keySource);
                    }
                    sourceWE = (RepWaitEvent)source[keySource];

                    if (valTarget != null)
                    {
                        itemPair = new RepPairItem(sourceWE.Columns[sWaitSource],
                            valTarget.Columns[sWaitTarget]);
                        if (!pair.ContainsKey(sourceWE.Name))
                        {
                            pair.Add(sourceWE.Name, itemPair);

                            processed.Add(keySource);

                            if (itemPair.Target != null)
                            {
                                processed2.Add(GetPairedKey(target, keySource, currentLength));
                            }
                        }

                        if (keySource.ToUpper() == "BEGIN SNAP:")
                        {
                            RepPairItem itemPair2 = new RepPairItem(sourceWE.Columns[sIDSource],
                            valTarget.Columns[sIDTarget]);
                            if (!pair.ContainsKey("Begin Snap ID:"))
                            {
                                pair.Add("Begin Snap ID:", itemPair2);
                            }
                        }

                        if (keySource.ToUpper() == "END SNAP:")
                        {
                            RepPairItem itemPair2 = new RepPairItem(sourceWE.Columns[sIDSource],
                            valTarget.Columns[sIDTarget]);
                            if (!pair.ContainsKey("End Snap ID:"))
                            {
                                pair.Add("End Snap ID:", itemPair2);
                            }
                        }
                    }
                    else
                    {
                        itemPair = new RepPairItem(sourceWE.Columns[sWaitSource], null);
                        if (!pair.ContainsKey(sourceWE.Name))
                        {
                            pair.Add(sourceWE.Name, itemPair);

                            processed.Add(keySource);
                        }

                        if (keySource.ToUpper() == "BEGIN SNAP:")
                        {
                            RepPairItem itemPair2 = new RepPairItem(sourceWE.Columns[sIDSource],
                            null);
                            if (!pair.ContainsKey("Begin Snap ID:"))
                            {
                                pair.Add("Begin Snap ID:", itemPair2);
                            }
                        }

                        if (keySource.ToUpper() == "END SNAP:")
                        {
                            RepPairItem itemPair2 = new RepPairItem(sourceWE.Columns[sIDSource],
                            null);
                            if (!pair.ContainsKey("End Snap ID:"))
                            {
                                pair.Add("End Snap ID:", itemPair2);
                            }
                        }
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    if (!processed2.Contains(keyTarget) && !source.Contains(keyTarget))
                    {
                        if (processed2.Count >= limit) break;

                        valTarget = (RepWaitEvent)target[keyTarget];

                        itemPair = new RepPairItem(null, valTarget.Columns[sWaitTarget]);
                        if (!pair.ContainsKey(valTarget.Name))
                        {
                            pair.Add(valTarget.Name, itemPair);

                            processed2.Add(keyTarget);
                        }

                        if (keyTarget.ToUpper() == "BEGIN SNAP:")
                        {
                            RepPairItem itemPair2 = new RepPairItem(null,
                            valTarget.Columns[sIDTarget]);
                            if (!pair.ContainsKey("Begin Snap ID:"))
                            {
                                pair.Add("Begin Snap ID:", itemPair2);
                            }
                        }

                        if (keyTarget.ToUpper() == "END SNAP:")
                        {
                            RepPairItem itemPair2 = new RepPairItem(null,
                            valTarget.Columns[sIDTarget]);
                            if (!pair.ContainsKey("End Snap ID:"))
                            {
                                pair.Add("End Snap ID:", itemPair2);
                            }
                        }
                    }
                }
            }
        }
	}
}
