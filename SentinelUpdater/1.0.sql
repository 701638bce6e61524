-- Publisher database, version 1.0. Run by SentinelUpdater (batches are cut at lines starting with GO,
-- so no other line may start with those two letters). The SQL runs on MariaDB through the SQL Server
-- stand-in (stubs/SqlServer; sessions run with sql_mode MSSQL, so [bracketed] names work).
-- Stored procedures: parameters are named as the callers' SqlParameters without '@'; SQL Server's return
-- value is the procedure's OUT parameter RETURN_VALUE, which the stand-in sends as the TDS return status.

-- database version (SentinelUpdater reads the [DB_VERSION] of the row with the highest [ID])
CREATE TABLE [DB_InfoSet] (
    [ID] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [DB_VERSION] NVARCHAR(20) NOT NULL,
    [UPDATE_TIME] DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
)
GO

-- queue tables (QueueDBAccess)
-- PubQueue: one row per publishing job. STATUS 0 waiting, 1 in progress, 2 complete; NOTIFIED 1 once
-- the completed job was handed to its QueueSupplier. Times in UTC; sizes in KB; COMPRESSION in %.
CREATE TABLE [PubQueue] (
  [JOB_ID] BIGINT AUTO_INCREMENT PRIMARY KEY,
  [APPLICATION_ID] NVARCHAR(64) NOT NULL,
  [EXTERNAL_ID] BIGINT NOT NULL DEFAULT -1,
  [JOB_XML] LONGTEXT NOT NULL,
  [PRIORITY] INT NOT NULL DEFAULT 1,
  [STATUS] SMALLINT NOT NULL DEFAULT 0,
  [SUBMIT_TIME] DATETIME NOT NULL,
  [JOB_TIMESTAMP] DATETIME NULL,
  [PUBLISH_START_TIME] DATETIME NULL,
  [PUBLISH_COMPLETE_TIME] DATETIME NULL,
  [RESULT] BIT NULL,
  [RESULT_XML] LONGTEXT NULL,
  [DURATION] DOUBLE NULL,
  [SOURCE_SIZE] DOUBLE NULL,
  [DEST_SIZE] DOUBLE NULL,
  [COMPRESSION] DOUBLE NULL,
  [NOTIFIED] BIT NOT NULL DEFAULT 0,
  INDEX [IX_PubQueue_STATUS] ([STATUS], [PRIORITY], [JOB_ID])
);
-- PubSession: the publisher service's session per machine, with its heartbeat.
CREATE TABLE [PubSession] (
  [SESSION_ID] NVARCHAR(128) NOT NULL PRIMARY KEY,
  [START_TIME] DATETIME NOT NULL,
  [HEARTBEAT] DATETIME NOT NULL
);
-- PubSettings: publisher settings by name (intervals in seconds).
CREATE TABLE [PubSettings] (
  [SETTING_NAME] NVARCHAR(64) NOT NULL PRIMARY KEY,
  [SETTING_VALUE] LONGTEXT NULL
);
INSERT INTO [PubSettings] ([SETTING_NAME], [SETTING_VALUE]) VALUES
  ('HEARTBEAT_INTERVAL', '30'), ('LIVECYCLE_INTERVAL', '5'), ('MAX_CONCURRENT_PROCESS', '1'),
  ('PUBCORE_PATH', ''), ('PUBCORE_IMPORTERS', ''), ('PUBCORE_PLUGINS', ''), ('CLEANUP_DAYS', '30'),
  ('IMPORTER_AUTODEPLOY', '0');
-- PubStatistics: one row of averages, recalculated after each completed job.
CREATE TABLE [PubStatistics] (
  [AVG_COMPRESSION] DOUBLE NOT NULL DEFAULT 0,
  [AVG_NATIVE_SIZE] DOUBLE NOT NULL DEFAULT 0,
  [AVG_3D_SIZE] DOUBLE NOT NULL DEFAULT 0,
  [AVG_PUBLISH_TIME] DOUBLE NOT NULL DEFAULT 0,
  [REPORTED_LINES] BIGINT NOT NULL DEFAULT 0,
  [REPORTED_GEOMS] BIGINT NOT NULL DEFAULT 0,
  [OLD_CAD_COUNT] BIGINT NOT NULL DEFAULT 0,
  [OLD_CAD_METRIC] BIGINT NOT NULL DEFAULT 0
);
INSERT INTO [PubStatistics] ([AVG_COMPRESSION]) VALUES (0);
-- PubKillRequest: KillJob requests for jobs already in progress.
CREATE TABLE [PubKillRequest] (
  [JOB_ID] BIGINT NOT NULL PRIMARY KEY,
  [EXTERNAL_ID] BIGINT NOT NULL,
  [OPERATION_CODE] BIGINT NOT NULL,
  [REQUEST_TIME] DATETIME NOT NULL
);
GO

-- sentinel tables (SentinelDBManager)
-- sentinel jobs: settings XML, state and counters; CREATE_TIME and LAST_SCAN_TIME in UTC, LAST_SCAN_AMOUNT in ticks
CREATE TABLE [SentinelJobs] (
    [ID] BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [JOB_NAME] NVARCHAR(255) NOT NULL,
    [SETTINGS] LONGTEXT NOT NULL,
    [JOB_STATUS] INT NOT NULL DEFAULT 0,
    [CREATE_TIME] DATETIME(3) NOT NULL,
    [LAST_SCAN_TIME] DATETIME(3) NULL,
    [LAST_SCAN_AMOUNT] BIGINT NOT NULL DEFAULT 0,
    [LAST_SCAN_COUNT] BIGINT NOT NULL DEFAULT 0,
    [LAST_PUB_COUNT] BIGINT NOT NULL DEFAULT 0,
    [PENDING_PUB_COUNT] BIGINT NOT NULL DEFAULT 0,
    [NTH_CURRENT_PUB_JOB] BIGINT NOT NULL DEFAULT 0,
    [SUCCESS_COUNT] BIGINT NOT NULL DEFAULT 0,
    [FAIL_COUNT] BIGINT NOT NULL DEFAULT 0,
    [RESTART] BIT NOT NULL DEFAULT 0,
    [RESTART_ALL] BIT NOT NULL DEFAULT 0,
    [DELETED] BIT NOT NULL DEFAULT 0
);
-- files seen in the jobs' folders (times as local ticks)
CREATE TABLE [SentinelElements] (
    [ID] BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [SENTINELJOB_ID] BIGINT NOT NULL,
    [SOURCE_FILE_NAME] NVARCHAR(1024) NOT NULL,
    [SOURCE_FILE_SIZE] BIGINT NOT NULL DEFAULT 0,
    [SOURCE_CREATETIME] BIGINT NOT NULL DEFAULT 0,
    [SOURCE_MODIFIED] BIGINT NOT NULL DEFAULT 0,
    [ELEMENT_STATUS] INT NOT NULL DEFAULT 0,
    INDEX [IX_SentinelElements_Source] ([SENTINELJOB_ID], [SOURCE_FILE_NAME](255))
);
-- one row per publishing request sent to the queue (REQUEST_STATUS: 1 in progress, 2 submitted, 3 cancelled, 4 succeeded, 5 failed)
CREATE TABLE [SentinelResults] (
    [ID] BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [QUEUE_ID] BIGINT NOT NULL,
    [SENTINELJOB_ID] BIGINT NOT NULL,
    [ELEMENT_ID] BIGINT NOT NULL,
    [REQUEST_STATUS] SMALLINT NOT NULL,
    [SUBMIT_TIME] DATETIME NOT NULL,
    [PUBLISH_START_TIME] DATETIME NULL,
    [PUBLISH_END_TIME] DATETIME NULL,
    [PUBLISH_TIME_MS] BIGINT NULL,
    [COMPRESSION] DOUBLE NULL,
    [RESULT_XML] LONGTEXT NULL,
    INDEX [IX_SentinelResults_Queue] ([QUEUE_ID])
);
-- the sentinel service: heartbeat, start time, intervals in seconds
CREATE TABLE [SentinelService] (
    [ID] INT NOT NULL PRIMARY KEY,
    [HEARTBEAT] DATETIME NULL,
    [STARTED] DATETIME NULL,
    [HEARTBEAT_INTERVAL] INT NOT NULL,
    [LIVECYCLE_INTERVAL] INT NOT NULL
);
INSERT INTO [SentinelService] ([ID], [HEARTBEAT_INTERVAL], [LIVECYCLE_INTERVAL]) VALUES (1, 30, 5);
-- paths the UI asks the service to check (command 129): STATUS 0 not processed, 1 processed
CREATE TABLE [SentinelCheckedPaths] (
    [ID] INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    [PATH] NVARCHAR(1024) NOT NULL,
    [STATUS] INT NOT NULL DEFAULT 0,
    [PATH_EXISTS] BIT NOT NULL DEFAULT 0,
    [CREATE_TIME] DATETIME NOT NULL
);

GO

-- stored procedures of QueueManager: KillJob, SetMaxJobPriority
-- KillJob: a waiting job (requestID, or every waiting job of externalID when it is not -1) is removed
-- from the queue; a job in progress gets a PubKillRequest row. RETURN_VALUE 0 when a job was found, else 1.
CREATE PROCEDURE [KillJob](IN requestID BIGINT, IN externalID BIGINT, IN operationCode BIGINT, OUT RETURN_VALUE INT)
BEGIN
  DECLARE found INT DEFAULT 0;
  SELECT COUNT(*) INTO found FROM [PubQueue]
    WHERE ([JOB_ID] = requestID OR (externalID <> -1 AND [EXTERNAL_ID] = externalID)) AND [STATUS] IN (0, 1);
  INSERT IGNORE INTO [PubKillRequest] ([JOB_ID], [EXTERNAL_ID], [OPERATION_CODE], [REQUEST_TIME])
    SELECT [JOB_ID], [EXTERNAL_ID], operationCode, UTC_TIMESTAMP() FROM [PubQueue]
    WHERE ([JOB_ID] = requestID OR (externalID <> -1 AND [EXTERNAL_ID] = externalID)) AND [STATUS] = 1;
  DELETE FROM [PubQueue] WHERE ([JOB_ID] = requestID OR (externalID <> -1 AND [EXTERNAL_ID] = externalID)) AND [STATUS] = 0;
  SET RETURN_VALUE = IF(found > 0, 0, 1);
END
GO

-- SetMaxJobPriority: the waiting job requestID gets a priority above every other waiting job.
CREATE PROCEDURE [SetMaxJobPriority](IN requestID BIGINT)
BEGIN
  DECLARE maxPriority INT DEFAULT 0;
  SELECT COALESCE(MAX([PRIORITY]), 0) INTO maxPriority FROM [PubQueue] WHERE [STATUS] = 0;
  UPDATE [PubQueue] SET [PRIORITY] = maxPriority + 1 WHERE [JOB_ID] = requestID AND [STATUS] = 0;
END
GO

INSERT INTO [DB_InfoSet] ([DB_VERSION]) VALUES ('1.0')
GO
