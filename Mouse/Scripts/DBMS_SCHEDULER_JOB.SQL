-- Starts the capture later: a one-time job calling QUEST_BMF_CAPTURE.{0} at {1} (mask {2}).
BEGIN
  DBMS_SCHEDULER.CREATE_JOB(JOB_NAME => 'QUEST_BMF_START_CAPTURE', JOB_TYPE => 'STORED_PROCEDURE', JOB_ACTION => 'QUEST_BMF_CAPTURE.{0}',
    START_DATE => TO_DATE('{1}', '{2}'), ENABLED => TRUE, AUTO_DROP => TRUE, COMMENTS => 'Starts the Benchmark Factory capture');
END;
/
