/*
 * Compares two statistics reports, Source and Target, section by section, and stores each section
 * as a dictionary of RepPairItem rows that hold the source value and the target value, with null
 * on the side that lacks the entry. AssemblePairs rebuilds every section dictionary and fills it
 * through one Process*Pair method per section. All of these except ProcessTablespaceIOPair share
 * one matching scheme: find the longest key on each side, take the shorter of the two as a cut
 * length, look up each source key in the target by exact name, prefix or cut name, and then add
 * target-only keys. Each method counts its limit in its own way.
 */
using System;
using System.Collections.Generic;


namespace Mouse
{
	public class StatsReportSummary
	{
		/// <summary>
		/// Section dictionaries stay null until AssemblePairs runs; each run replaces them with new
		/// ones, so rows from an earlier run are dropped.
		/// </summary>
		public Dictionary<string, RepPairItem> ServerInformation { get; set; }
		public Dictionary<string, RepPairItem> ServerConfiguration { get; set; }
		public Dictionary<string, RepPairItem> InstanceEfficiency { get; set; }
		public Dictionary<string, RepPairItem> TimedEvents { get; set; }
		public Dictionary<string, RepPairItem> SQLByCPU { get; set; }
		/// <summary>
		/// LoadProfile and WaitEvent are sorted dictionaries, so their rows enumerate in key order,
		/// not in the order the reports list them.
		/// </summary>
		public SortedDictionary<string, RepPairItem> LoadProfile { get; set; }
		public Dictionary<string, RepPairItem> WaitEventHistogram { get; set; }
		public SortedDictionary<string, RepPairItem> WaitEvent { get; set; }
		public Dictionary<string, RepPairItem> Snapshot { get; set; }
		/// <summary>
		/// Keyed by a RepPairID built from a metric label and a tablespace name, because each
		/// tablespace gives three rows.
		/// </summary>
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

		public string SourceStatsFilePath { get; set; }
		public string TargetStatsFilePath { get; set; }

        private StatsReport mSource;
        /// <summary>
        /// Created on first read, so the Process methods never get a null report from this getter;
        /// assigning null makes the next read create a new one.
        /// </summary>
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

		/// <summary>
		/// Rebuilds every section from the current Source and Target, so it belongs after both are
		/// loaded and again whenever either changes.
		/// </summary>
		public void AssemblePairs()
		{
			/* Server Information */
			this.ServerInformation = new Dictionary<string, RepPairItem>();

			// The fixed sections pair scalar properties directly and do no key matching.
			this.ServerInformation.Add("Hostname", new RepPairItem(this.Source.HostName, this.Target.HostName));
			this.ServerInformation.Add("# of CPUs", new RepPairItem(this.Source.NumOfCpu, this.Target.NumOfCpu));
			this.ServerInformation.Add("Memory", new RepPairItem(this.Source.Memory, this.Target.Memory));

			/* Server Configuration */
			this.ServerConfiguration = new Dictionary<string, RepPairItem>();

            // Init parameters are compared by name and capped at 200 source rows.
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

            // Timed events use a limit of 150, applied the same way as for init parameters.
            ProcessStringPair(this.TimedEvents, this.Source.TimedEvents, this.Target.TimedEvents,
                150, false);

			/* Top 5 SQLs By CPU Time */
			this.SQLByCPU = new Dictionary<string, RepPairItem>();

            // Only five SQL statements are kept from the source side; target-only statements are
            // added until the target count, matched ones included, reaches five.
            ProcessStringPair(this.SQLByCPU, this.Source.TopSqlbyCpu, this.Target.TopSqlbyCpu,
                5, false);

			/* Load Profile */
			this.LoadProfile = new SortedDictionary<string, RepPairItem>();

            // The limit of 200 counts rows, and each load profile entry gives two rows, one per
            // second and one per transaction.
            ProcessProfilePair(this.LoadProfile, this.Source.LoadProfile, this.Target.LoadProfile,
                200);

			/* Wait Event Histogram */
			this.WaitEventHistogram = new Dictionary<string, RepPairItem>();

            // At most ten histograms come from the source pass, and the target-only pass also
            // stops once the section holds ten rows.
            ProcessWaitEventHistogramPair(this.WaitEventHistogram, this.Source.WaitEventHistogram,
                this.Target.WaitEventHistogram, 10);

			/* Tablespace IO Stats */
			this.TablespaceIO = new Dictionary<RepPairID, RepPairItem>();

            // At three rows per tablespace, a limit of 500 stops after the tablespace that brings
            // the count to 500 or more.
            ProcessTablespaceIOPair(this.TablespaceIO, this.Source.TablespaceIO, this.Target.TablespaceIO,
                500);

			/* Top 5 Wait Events */
			this.WaitEvent = new SortedDictionary<string, RepPairItem>();

            // Five wait events are taken from the source; an event whose name is already present
            // does not count toward the five.
            ProcessWaitEventPair(this.WaitEvent, this.Source.WaitEvent, this.Target.WaitEvent,
                5);

			/*Statistics Snapshot Summary */
			this.Snapshot = new Dictionary<string, RepPairItem>();

            // Twelve counts snapshot rows by name; the extra Begin and End Snap ID rows are not
            // counted.
            ProcessSnapshotPair(this.Snapshot, this.Source.Snapshot, this.Target.Snapshot,
                12);
		}

        /// <summary>
        /// Tries the exact key first; otherwise, only when keyParameter is longer than length, it
        /// tries the first length characters. Example: with length 30, a 35-character key looks up
        /// its first 30 characters, while a key of 30 characters or fewer with no exact match gives
        /// null.
        /// </summary>
        private object GetValueByTruncatedKey(System.Collections.IDictionary dictionary,
            string keyParameter, int length)
        {
            if (dictionary.Contains(keyParameter))
			{
                return dictionary[keyParameter];
			}

            // A key no longer than length cannot be cut any further, so no second lookup is tried.
            if (keyParameter.Length > length)
            {
                string s = GetSubstring(keyParameter, 0, length);

                if (dictionary.Contains(s))
                {
                    return dictionary[s];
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

        /// <summary>
        /// Tries the exact key, then the first key in enumeration order that begins with
        /// keyParameter, so when several keys qualify the dictionary's order decides. An empty
        /// keyParameter matches any key, and the method returns null when nothing matches.
        /// </summary>
        private object GetValueByKeyPrefix(System.Collections.IDictionary dictionary,
            string keyParameter)
        {
            if (dictionary.Contains(keyParameter))
            {
                return dictionary[keyParameter];
            }

            // This loop runs only after the exact lookup fails, so an exact key always wins over a
            // longer key it prefixes.
            foreach (string key in dictionary.Keys)
            {
                if (key.StartsWith(keyParameter))
                {
                    return dictionary[key];
                }
            }

            return null;
        }

        // Key of the target entry paired with keySource: the same name, else the longer target name it begins
        // (GetValueByKeyPrefix), else the source name cut to the target names' length (GetValueByTruncatedKey)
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
            // Example: a 40-character source name with len 30 returns its first 30 characters.
            return GetSubstring(keySource, 0, len);
        }

        /// <summary>
        /// Clips the range instead of throwing when it runs past the end: for "ABCDEFG", (0, 4)
        /// gives "ABCD" and (0, 10) gives the whole string, and an index beyond the length gives an
        /// empty string.
        /// </summary>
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

        /// <summary>
        /// Pairs dictionaries whose values may be of any type. String values containing a slash or
        /// backslash are skipped on both sides, and values of every other type are paired.
        /// </summary>
        private void ProcessStringPair(System.Collections.Generic.Dictionary<string, RepPairItem> pair,
            System.Collections.IDictionary source, System.Collections.IDictionary target,
            int limit, bool handleSlashes)
        {
            // -1 marks an empty side; after these loops each variable holds the longest key length
            // on its side.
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

            // currentLength becomes the shorter of the two longest lengths, or the only side's
            // length when the other side is empty. Example: source 20 and target 30 give 20,
            // source 40 and target 30 give 30, and two empty sides, or sides whose keys are all
            // empty strings, leave -1 so nothing is added.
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
                List<string> processedSource = new List<string>();
                List<string> processedTarget = new List<string>();

                object valTarget;
                // Source keys are visited in enumeration order, so that order decides which keys
                // fall inside the limit.
                foreach (string keySource in source.Keys)
                {
                    // Caps the rows taken from source at limit; only rows that are actually added
                    // count, so skipped path values do not use up the limit.
                    if (processedSource.Count >= limit) break;

                    // When source names are at least as long as target names, a longer source name
                    // is cut to the target length before lookup; when target names are longer, a
                    // target name beginning with the source name is taken.
                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = GetValueByTruncatedKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = GetValueByKeyPrefix(target, keySource);
                    }

                    RepPairItem itemPair = new RepPairItem(source[keySource], valTarget);

                    string sValue = source[keySource] as string;
                    // The as-cast gives null for non-string values, so only strings that contain a
                    // path separator reach the empty branch and are dropped.
                    if ((sValue != null) && (sValue.Contains("\\") || sValue.Contains("/")) /* also eliminate nulls */)
                    {
                        /* don'tt include dir info param */
                    }
                    else
                    {
                        pair.Add(keySource, itemPair);
                        processedSource.Add(keySource);

                        // Records which target key was used, so the target-only pass below does
                        // not list it again.
                        if (itemPair.Target != null)
                        {
                            processedTarget.Add(GetPairedKey(target, keySource, currentLength));
                        }
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    // This count includes the target keys matched above, so a full first pass can
                    // leave no room for target-only rows.
                    if (processedTarget.Count >= limit) break;

                    // Skipping keys present in source keeps pair.Add from meeting a duplicate,
                    // because the first pass keyed its rows by source names.
                    if (!processedTarget.Contains(keyTarget) && !source.Contains(keyTarget))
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
                            processedTarget.Add(keyTarget);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like ProcessStringPair, but each entry is a RepLoadProfile split into two rows
        /// whose names carry the suffixes " (per second)" and " (per transaction)". The source pass
        /// has no limit, and the target-only pass returns once the total row count reaches limit,
        /// after adding both rows of a key.
        /// </summary>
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

            // The cut length is chosen the same way as in ProcessStringPair.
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
                List<string> processedSource = new List<string>();
                List<string> processedTarget = new List<string>();

                RepLoadProfile valTarget, sourceLP;
                // Every source key is added, whatever the limit.
                foreach (string keySource in source.Keys)
                {
                    if (lengthSource >= lengthTarget)
                    {
                        // The cast throws InvalidCastException if the target holds a value of
                        // another type; a missing key gives null and leads to the source-only
                        // branch.
                        valTarget = (RepLoadProfile)GetValueByTruncatedKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = (RepLoadProfile)GetValueByKeyPrefix(target, keySource);
                    }
                    // The source value is read by its own exact key, so this side needs no
                    // matching.
                    sourceLP = (RepLoadProfile)source[keySource];

                    RepPairItem itemPair;
                    if (valTarget != null)
                    {
                        // Both rows of a key come from the same matched RepLoadProfile, so the
                        // per-second and per-transaction values stay tied to one target entry.
                        itemPair = new RepPairItem(sourceLP.PerSec, valTarget.PerSec);
                        string s = keySource + " (per second)";
                        pair.Add(s, itemPair);

                        itemPair = new RepPairItem(sourceLP.PerTrans, valTarget.PerTrans);
                        s = keySource + " (per transaction)";
                        pair.Add(s, itemPair);

                        processedSource.Add(keySource);

                        if (itemPair.Target != null)
                        {
                            processedTarget.Add(GetPairedKey(target, keySource, currentLength));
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

                        processedSource.Add(keySource);
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    if (!processedTarget.Contains(keyTarget) && !source.Contains(keyTarget))
                    {
                        // Target-only keys produce both rows with a null source side.
                        valTarget = (RepLoadProfile)target[keyTarget];

                        RepPairItem itemPair = new RepPairItem(null, valTarget.PerSec);
                        string s = keyTarget + " (per second)";
                        pair.Add(s, itemPair);

                        itemPair = new RepPairItem(null, valTarget.PerTrans);
                        s = keyTarget + " (per transaction)";
                        pair.Add(s, itemPair);

                        processedTarget.Add(keyTarget);

                        // The check runs after both rows are added. Because the source pass has no
                        // cap, if it already filled 200 or more rows, the first target-only key is
                        // still added before the method returns.
                        if (pair.Count >= limit) return;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs wait event histograms. Each histogram becomes a list of eight bucket strings in a
        /// fixed order, so the positions in the source and target lists line up.
        /// </summary>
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
                List<string> processedSource = new List<string>();
                List<string> processedTarget = new List<string>();

                RepWaitEventHistogram valTarget, sourceEH;
                foreach (string keySource in source.Keys)
                {
                    // At most limit source histograms are added; source-only histograms count
                    // toward it too.
                    if (processedSource.Count >= limit) break;

                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = (RepWaitEventHistogram)GetValueByTruncatedKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = (RepWaitEventHistogram)GetValueByKeyPrefix(target, keySource);
                    }
                    sourceEH = (RepWaitEventHistogram)source[keySource];

                    RepPairItem itemPair;
                    if (valTarget != null)
                    {
                        // The bucket order is below 1, 2, 4, 8, 16 and 32 ms, then up to 1 s, then
                        // over 1 s; any change has to be made in every list built in this method.
                        List<string> sourceBuckets = new List<string>();
                        sourceBuckets.Add(sourceEH.Below1ms);
                        sourceBuckets.Add(sourceEH.Below2ms);
                        sourceBuckets.Add(sourceEH.Below4ms);
                        sourceBuckets.Add(sourceEH.Below8ms);
                        sourceBuckets.Add(sourceEH.Below16ms);
                        sourceBuckets.Add(sourceEH.Below32ms);
                        sourceBuckets.Add(sourceEH.UpTo1s);
                        sourceBuckets.Add(sourceEH.Over1s);
                        List<string> targetBuckets = new List<string>();
                        targetBuckets.Add(valTarget.Below1ms);
                        targetBuckets.Add(valTarget.Below2ms);
                        targetBuckets.Add(valTarget.Below4ms);
                        targetBuckets.Add(valTarget.Below8ms);
                        targetBuckets.Add(valTarget.Below16ms);
                        targetBuckets.Add(valTarget.Below32ms);
                        targetBuckets.Add(valTarget.UpTo1s);
                        targetBuckets.Add(valTarget.Over1s);
                        itemPair = new RepPairItem(sourceBuckets, targetBuckets);
                        pair.Add(keySource, itemPair);

                        processedSource.Add(keySource);

                        if (itemPair.Target != null)
                        {
                            processedTarget.Add(GetPairedKey(target, keySource, currentLength));
                        }
                    }
                    else
                    {
                        itemPair = new RepPairItem(new List<string>() 
						{ sourceEH.Below1ms, sourceEH.Below2ms, sourceEH.Below4ms, sourceEH.Below8ms,
						sourceEH.Below16ms, sourceEH.Below32ms, sourceEH.UpTo1s, sourceEH.Over1s }, null);
                        pair.Add(keySource, itemPair);

                        processedSource.Add(keySource);
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    if (processedTarget.Count >= limit) break;

                    // pair holds the source keys added above, so a target key equal to one of them
                    // is skipped and Add never sees a duplicate.
                    if (!processedTarget.Contains(keyTarget) && !pair.ContainsKey(keyTarget))
                    {
                        valTarget = (RepWaitEventHistogram)target[keyTarget];

                        List<string> targetBuckets = new List<string>();
                        targetBuckets.Add(valTarget.Below1ms);
                        targetBuckets.Add(valTarget.Below2ms);
                        targetBuckets.Add(valTarget.Below4ms);
                        targetBuckets.Add(valTarget.Below8ms);
                        targetBuckets.Add(valTarget.Below16ms);
                        targetBuckets.Add(valTarget.Below32ms);
                        targetBuckets.Add(valTarget.UpTo1s);
                        targetBuckets.Add(valTarget.Over1s);
                        RepPairItem itemPair = new RepPairItem(null, targetBuckets);
                        pair.Add(keyTarget, itemPair);

                        processedTarget.Add(keyTarget);

                        // Returns once the section holds limit rows, source rows included; the
                        // break above counts target keys instead, matched ones included.
                        if (pair.Count >= limit) return;
                    }
                }
            }
        }

        /// <summary>
        /// Matches tablespaces by exact name only, with no length cut or prefix lookup. Each
        /// tablespace gives three rows keyed by metric label and name: average reads, average
        /// writes and buffer waits.
        /// </summary>
        private void ProcessTablespaceIOPair(Dictionary<RepPairID, RepPairItem> pair,
            System.Collections.IDictionary source, System.Collections.IDictionary target,
            int limit)
        {
            List<string> processedSource = new List<string>();
            List<string> processedTarget = new List<string>();

            RepPairItem itemPair;
            RepPairID rpId;
            // Row labels in the order the three rows are added: index 0 pairs with AvRead, 1 with
            // AvWrite and 2 with BufferWaits.
            string[] keys = new string[] { "Average Reads/ms", "Average Write/s (total)",
                "Buffer Waits"};

            foreach (string keySource in source.Keys)
            {
                RepTablespaceIO sourceTSIO = (RepTablespaceIO)source[keySource];
                RepTablespaceIO targetTSIO = null;
                if (target.Contains(keySource))
                {
                    // The as-cast leaves null for a value of another type, which then takes the
                    // source-only path.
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

                    processedSource.Add(keySource);

                    processedTarget.Add(keySource);

                    // Checked after each group of three rows, so the section can pass limit. With
                    // 500, 166 tablespaces give 498 rows, and the 167th brings the count to 501
                    // before the method returns.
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

                    processedSource.Add(keySource);

                    if (pair.Count >= limit) return;
                }
            }

            foreach (string keyTarget in target.Keys)
            {
                // Handles target-only tablespaces; names found in source were already handled
                // above, whether matched or not.
                if (!processedTarget.Contains(keyTarget) && !source.Contains(keyTarget))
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

                    processedTarget.Add(keyTarget);

                    if (pair.Count >= limit) return;
                }
            }
        }

        /// <summary>
        /// Pairs top wait events by the one column whose name contains WAITS, chosen once per side,
        /// and keys rows by each event's Name, not by its dictionary key. Because pair is sorted,
        /// rows come out ordered by event name.
        /// </summary>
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

            // Only the first entry's columns are searched, and the name found there is used for
            // every entry on that side; ToUpper makes the match ignore case.
            string sWaitSource = "";
            foreach (string collKey in source.Keys)
            {
                // The cast throws InvalidCastException if the first value is not a RepWaitEvent.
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
                List<string> processedSource = new List<string>();
                List<string> processedTarget = new List<string>();

                RepPairItem itemPair;
                RepWaitEvent valTarget, sourceWE;
                foreach (string keySource in source.Keys)
                {
                    if (processedSource.Count >= limit) break;

                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = (RepWaitEvent)GetValueByTruncatedKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = (RepWaitEvent)GetValueByKeyPrefix(target, keySource);
                    }
                    sourceWE = (RepWaitEvent)source[keySource];

                    if (valTarget != null)
                    {
                        // Each side reads its own column name, so a waits column labelled
                        // differently in each report still pairs.
                        itemPair = new RepPairItem(sourceWE.Columns[sWaitSource],
                            valTarget.Columns[sWaitTarget]);
                        // When two entries share a Name, only the first is kept; the skipped one
                        // does not count toward limit, and its target key stays unrecorded.
                        if (!pair.ContainsKey(sourceWE.Name))
                        {
                            pair.Add(sourceWE.Name, itemPair);

                            processedSource.Add(keySource);

                            if (itemPair.Target != null)
                            {
                                processedTarget.Add(GetPairedKey(target, keySource, currentLength));
                            }
                        }
                    }
                    else
                    {
                        itemPair = new RepPairItem(sourceWE.Columns[sWaitSource], null);
                        if (!pair.ContainsKey(sourceWE.Name))
                        {
                            pair.Add(sourceWE.Name, itemPair);

                            processedSource.Add(keySource);
                        }
                    }
                }

                foreach (string keyTarget in target.Keys)
                {
                    // Here the limit is tested only for unmatched keys, and the count includes
                    // matched target keys.
                    if (!processedTarget.Contains(keyTarget) && !source.Contains(keyTarget))
                    {
                        if (processedTarget.Count >= limit) break;

                        valTarget = (RepWaitEvent)target[keyTarget];

                        // Target-only rows are also keyed by Name, so one whose Name matches an
                        // earlier row is dropped and not counted.
                        itemPair = new RepPairItem(null, valTarget.Columns[sWaitTarget]);
                        if (!pair.ContainsKey(valTarget.Name))
                        {
                            pair.Add(valTarget.Name, itemPair);

                            processedTarget.Add(keyTarget);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs snapshot rows by Name and compares the column whose name contains SNAP TIME. For
        /// the entries keyed Begin Snap: and End Snap:, it also adds a Begin Snap ID: or End Snap
        /// ID: row from the column containing SNAP ID. Values are cast to RepWaitEvent, so both
        /// dictionaries must hold that type.
        /// </summary>
        private void ProcessSnapshotPair(Dictionary<string, RepPairItem> pair,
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

            // Column names come from the first entry on each side only; an empty string remains if
            // no column matches.
            string sTimeSource = "";
            string sIDSource = "";
            foreach (string collKey in source.Keys)
            {
                RepWaitEvent rwe = (RepWaitEvent)source[collKey];
                foreach (string k in rwe.Columns.Keys)
                {
                    if (k.ToUpper().Contains("SNAP TIME"))
                    {
                        sTimeSource = k;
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

            string sTimeTarget = "";
            string sIDTarget = "";
            foreach (string collKey in target.Keys)
            {
                RepWaitEvent rwe = (RepWaitEvent)target[collKey];
                foreach (string k in rwe.Columns.Keys)
                {
                    if (k.ToUpper().Contains("SNAP TIME"))
                    {
                        sTimeTarget = k;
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
                List<string> processedSource = new List<string>();
                List<string> processedTarget = new List<string>();

                RepPairItem itemPair;
                RepWaitEvent valTarget, sourceWE;
                foreach (string keySource in source.Keys)
                {
                    // Counts the snapshot names added from source, not the ID rows.
                    if (processedSource.Count >= limit) break;

                    if (lengthSource >= lengthTarget)
                    {
                        valTarget = (RepWaitEvent)GetValueByTruncatedKey(target, keySource, currentLength);
                    }
                    else
                    {
                        valTarget = (RepWaitEvent)GetValueByKeyPrefix(target, keySource);
                    }
                    sourceWE = (RepWaitEvent)source[keySource];

                    if (valTarget != null)
                    {
                        // The Name row carries snapshot times; the IDs go into separate rows
                        // below.
                        itemPair = new RepPairItem(sourceWE.Columns[sTimeSource],
                            valTarget.Columns[sTimeTarget]);
                        if (!pair.ContainsKey(sourceWE.Name))
                        {
                            pair.Add(sourceWE.Name, itemPair);

                            processedSource.Add(keySource);

                            if (itemPair.Target != null)
                            {
                                processedTarget.Add(GetPairedKey(target, keySource, currentLength));
                            }
                        }

                        // The key is compared in upper case, so any casing of Begin Snap:
                        // qualifies; the ID row is added only if it is not already present.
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
                        itemPair = new RepPairItem(sourceWE.Columns[sTimeSource], null);
                        if (!pair.ContainsKey(sourceWE.Name))
                        {
                            pair.Add(sourceWE.Name, itemPair);

                            processedSource.Add(keySource);
                        }

                        // Source-only snapshots still get their ID row, with a null target side.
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
                    if (!processedTarget.Contains(keyTarget) && !source.Contains(keyTarget))
                    {
                        // Tested only after the unmatched check, so matched target keys count
                        // toward limit but never end the loop on their own.
                        if (processedTarget.Count >= limit) break;

                        valTarget = (RepWaitEvent)target[keyTarget];

                        // Rows are deduplicated by Name here as in the source pass.
                        itemPair = new RepPairItem(null, valTarget.Columns[sTimeTarget]);
                        if (!pair.ContainsKey(valTarget.Name))
                        {
                            pair.Add(valTarget.Name, itemPair);

                            processedTarget.Add(keyTarget);
                        }

                        // A Begin or End snapshot found only in target gets its ID row here,
                        // unless the source pass already added one.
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
