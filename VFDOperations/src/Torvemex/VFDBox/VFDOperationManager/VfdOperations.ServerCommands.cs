/*
 * Polls a central server for commands addressed to one fiscal device, stores each new one in a
 * local table, runs it and reports the outcome back as an acknowledgement.
 * ProcessServerCommandMessage drives a loop. Each pass first works off local rows that are still
 * pending: new commands go through ManageCommands, and processed rows that were never acknowledged
 * go through SendACK. Only when no local rows are pending does it call GetMessages for a fresh
 * batch from the server. Every server call resolves its processor assembly through
 * GetProcessAssemblyName, hands the processor's log entries to LogProcess, and treats a response
 * code of 0 as success. Helpers also sync the item catalogue into the local PLU table and send a
 * cancel command straight to the device.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDProcess.Managers;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDBox.Common.Xml;
using VFD.DBManager;
using Torvemex.Client.SignProcess;

namespace Torvemex.VFDBox.VFDOperationManager
{
    public partial class VfdOperations
    {
        /// <summary>
        /// Runs passes until a pass clears IsCommandProcessRequired, so one call can fetch and
        /// handle several server batches. The loop ends when the server has nothing new or when any
        /// step fails. IsReceived reports whether at least one new command was stored in this call.
        /// Exceptions are caught and logged here and are never rethrown.
        /// </summary>
        public static void ProcessServerCommandMessage(VFDMaster objVFD, ProxyProperties objProxyParams, string CurrentVersion, int IsDeviceConnectedToLocalServer, out bool IsReceived, string DevAdd = null)
        {

            // Set only after a command is inserted into the local table; re-acknowledged
            // duplicates and commands skipped for a RegId mismatch leave it false.
            IsReceived = false;
            long nerrorCode = 0;
            bool IsCommandProcessRequired = true;
            // Declared outside the loop, so errors are counted across all passes of one call, not
            // per pass. Example: the first fetch fails (count 1), the loop polls again, and the
            // second failure (count 2) ends the loop.
            int nRetryForNoCommandsReceived = 0;
            int nListErrorCode = 0;
            // The same manager serves every pass, for both the local queries and the status
            // updates.
            ManageServerCommands mgr = new ManageServerCommands();
            try
            {
                while (IsCommandProcessRequired)
                {
                    // The two lists are filled by separate queries on rows not yet marked
                    // processed. The first takes rows still in NEW status, which are waiting to
                    // run. The second takes rows in PROCESSED status, whose outcome is stored but
                    // whose acknowledgement has not yet been confirmed. ManageCommands leaves a
                    // row in that second state when its ACK fails.
                    List<ServerCommands> lstServerCommands = new List<ServerCommands>();
                    List<ServerCommands> lstServerNotificationCommands = new List<ServerCommands>();

                    //1. Check if any pending messages exists in local table to be processed, if no...

                    //Pending To Process Commands
                    lstServerCommands = mgr.List(objVFD.BusinessTIN, 0,
                            (int)BCResKeys.IS_COMMAND_PROCESSED.NOT_PROCESSED, out nListErrorCode, ((int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_NEW).ToString(),
                            "NVarChar", "NVarChar");

                    //Pending To Send RECEIVED Status to server for Notification Commands
                    lstServerNotificationCommands = mgr.List(objVFD.BusinessTIN, 0,
                                        (int)BCResKeys.IS_COMMAND_PROCESSED.NOT_PROCESSED, out nListErrorCode, ((int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_PROCESSED).ToString(),
                                        "NVarChar", "NVarChar");

                    //1. Check if any pending messages exists in local table to be processed, if no...
                    //Yes....Just Return
                    if (lstServerCommands.Count == 0 && lstServerNotificationCommands.Count == 0)
                    {
                        //3'. Read Messages from Server
                        List<ServerCommands> lserverCommands = GetMessages(objVFD, objProxyParams, IsDeviceConnectedToLocalServer, out nerrorCode, DevAdd);
                        // The server is polled only when both local lists are empty, so a local
                        // backlog is always worked off before new work is fetched. A non-zero
                        // error code makes the list irrelevant, even if it holds some entries.
                        if (nerrorCode == 0 && lserverCommands != null && lserverCommands.Count > 0)
                        {
                            //3'.2 Logic to put received commands from server into local table
                            //3'.3 Duplicate command checking for server table...
                            foreach (ServerCommands objServerCommands in lserverCommands)
                            {
                                // Duplicates are detected by BusinessTIN plus the server's
                                // CommandId. A new command is then checked with IsRegIDSame,
                                // passing its IsProcessingRequired flag as the compare switch, so
                                // the RegId is only enforced for commands that run on this client.
                                if (!mgr.CheckDuplicateCommand(objVFD.BusinessTIN, objServerCommands.CommandId))
                                {
                                    //3'.5 Check RegId is Same with the one from Database
                                    if (IsRegIDSame(objServerCommands.RegId, objVFD.RegID, objServerCommands.IsProcessingRequired))
                                    {
                                        // A command that does not need client processing is only
                                        // stored here, with its Status as the server sent it. It
                                        // gets no ACK in this branch.
                                        if (mgr.InsertServerCommands(objServerCommands, objVFD.BusinessTIN))
                                        {
                                            // new command received. Hence sending the updation of command received from server. 
                                            IsReceived = true;

                                            VFDLogger.LogInfoMessage("Command received and stored in DB for command id : " + objServerCommands.CommandId);

                                            //3.8' Send Message Outcome to Server
                                            //Process Only if Message need to be processed at client end
                                            if (objServerCommands.IsProcessingRequired) //Need to process at client end
                                            {
                                                //Process via manage commands
                                                if (!ManageCommands(objServerCommands, objVFD, objProxyParams, IsDeviceConnectedToLocalServer, CurrentVersion, DevAdd))
                                                {
                                                    //3'.10 If Failure is because of Signature...continue... 3'.11 Wait until DID HOST is connected
                                                    IsCommandProcessRequired = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // An insert failure only skips this command; the
                                            // remaining commands of the batch are still handled.
                                            VFDLogger.LogErrorMessage("Error while inserting received command from server to local DB.");
                                        }
                                    }
                                    else
                                    {
                                        // A mismatched command is neither stored nor acknowledged.
                                        VFDLogger.LogInfoMessage("Skipping command because current Reg Id : " + objServerCommands.RegId + " different command Reg Id : " + objVFD.RegID);
                                    }
                                }
                                else
                                {
                                    //log that the server table contains command already - duplicate command need to delete from server table.
                                    VFDLogger.LogErrorMessage("Command with Server command id : " + objServerCommands.CommandId + " already received. Trying to delete command from server table.");

                                    // The server has sent a command that already has a local row.
                                    // The stored row is looked up so that its recorded outcome can
                                    // be acknowledged again.
                                    long nerr = 0;
                                    //check whether command exists in server command table.
                                    ServerCommands objCommandExists = mgr.GetCommandDetails(objVFD.BusinessTIN, objServerCommands.CommandId, out nerr);

                                    // A failed lookup stops the loop after this batch.
                                    if (nerr != 0)
                                    {
                                        //an error occured in processing - so close the loop....
                                        VFDLogger.LogErrorMessage("Error while checking server table whether command or notification exists with server command id : " + objServerCommands.CommandId);
                                        IsCommandProcessRequired = false;
                                    }
                                    else if (objCommandExists != null && objCommandExists.Id > 0)
                                    {
                                        // The error code stored with the row is sent as the
                                        // acknowledgement code, so the server receives the same
                                        // outcome as the first time.
                                        int nErr = SendACK(objCommandExists, objCommandExists.ErrorCode, objVFD, objProxyParams, CurrentVersion, IsDeviceConnectedToLocalServer);

                                        //if error occured dont do anything - at the end of this try - finally block of closing connection in PCInterface.
                                        if (nErr == 0)
                                        {
                                            //now update server command table to RECEIVED status from PROCESSED status
                                            if (mgr.UpdateServerCommands(objCommandExists.CommandId, (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_RECEIVED, objVFD.BusinessTIN))
                                            {
                                                VFDLogger.LogInfoMessage("Updated server command status to received for command id : " + objCommandExists.CommandId);
                                            }
                                        }
                                        else
                                        {
                                            VFDLogger.LogErrorMessage("Error in sending status of server command id : " + objCommandExists.CommandId + ", error : " + nErr.ToString());
                                            // Any non-zero ACK result stops further passes.
                                            IsCommandProcessRequired = false;
                                        }
                                    }
                                    else
                                    {
                                        // The duplicate check reported a row but the lookup found
                                        // none. The loop stops rather than acknowledge with no
                                        // stored outcome.
                                        IsCommandProcessRequired = false;
                                    }
                                }
                            }
                            // Starts a fresh pass that re-queries the local lists before any new
                            // poll; if a step above cleared the flag, the loop exits instead.
                            continue;
                        }
                        else
                        {
                            // A successful call that returned no commands means the queue is
                            // drained. This is the usual way the loop ends.
                            if (nerrorCode == 0)
                            {
                                VFDLogger.LogInfoMessage("No CC to be Processed for the VFDSerial : " + objVFD.VFDSerial);
                                IsCommandProcessRequired = false;
                            }
                            else
                            {
                                // The code is converted to text only for the log; the retry count
                                // below decides whether to poll again.
                                VFDLogger.LogErrorMessage(GetValueOfMessagingErrors(nerrorCode) + ", received NerrCode for Vfdserial : " + objVFD.VFDSerial);
                                nRetryForNoCommandsReceived++;
                                // With a threshold of 2 the server is tried at most twice per
                                // call; while the count is below 2, the next pass polls again.
                                if (nRetryForNoCommandsReceived >= 2)
                                {
                                    //NoCommands exceeded 2 Time
                                    VFDLogger.LogErrorMessage("No response yet for Message Get Command API for VFDSerial :" + objVFD.VFDSerial + ", Retried Exceeded 2 Times, so skipping");
                                    IsCommandProcessRequired = false;
                                }
                            }

                        }
                    }
                    else
                    {
                        //Pending Commands to process exists in local table
                        VFDLogger.LogInfoMessage("Called Manage Commands....");

                        // Local backlog path: pending NEW rows are run first, then missing
                        // acknowledgements are resent.
                        if (lstServerCommands.Count > 0)
                        {
                            foreach (ServerCommands srvrcmd in lstServerCommands)
                            {
                                // Every pending row in the list is still run, even after one
                                // fails.
                                if (!ManageCommands(srvrcmd, objVFD, objProxyParams, IsDeviceConnectedToLocalServer, CurrentVersion, DevAdd))
                                {
                                    IsCommandProcessRequired = false;
                                }
                                //Added for Exiting the loop
                                IsCommandProcessRequired = false;
                            }
                        }
                        //FOR NEW FLOW AS RECEIVED STATUS CAN'T BE SENT IN ONE CALL, NOTIFICATION COMMANDS
                        //ARE PROCESSED BUT NOT SENT COMMAND RECEIVED STATUS TO BCSERVER UNTILL IT IS PROCESSED
                        //SO, SENDING COMMAND RECEIVED ACKS FOR NOTIFICATION MESSAGES ALREADY PROCESSED
                        if (lstServerNotificationCommands.Count > 0)
                        {
                            // CLEARMESSAGE rows get no ACK: ManageCommands never sends one for
                            // that command type. A row left here is moved to RECEIVED instead, so
                            // it leaves this query.
                            foreach (ServerCommands lServerCommands in lstServerNotificationCommands)
                            {
                                //error in sending status of commands is done in transaction manager itself
                                //don't interpret the same here, giving info?
                                if (lServerCommands.CommandType.ToLower() != Torvemex.VFDProcess.CoreClasses.BCReqKeys.CLEARMESSAGE)
                                {
                                    // As with duplicates, the outcome code stored on the row is
                                    // resent as the acknowledgement code.
                                    int nErr = SendACK(lServerCommands, lServerCommands.ErrorCode, objVFD, objProxyParams, CurrentVersion, IsDeviceConnectedToLocalServer);

                                    if (nErr == 0)
                                    {
                                        //now update server command table to RECEIVED status from PROCESSED status
                                        if (mgr.UpdateServerCommands(lServerCommands.CommandId, (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_RECEIVED, objVFD.BusinessTIN))
                                        {
                                            VFDLogger.LogInfoMessage("Updated server command status to received for command id : " + lServerCommands.CommandId);
                                        }
                                    }
                                    else
                                    {
                                        VFDLogger.LogInfoMessage("Error in sending status of server command id : " + lServerCommands.CommandId + ", error : " + nErr.ToString());
                                        // An ACK failure leaves the row in PROCESSED status, so a
                                        // later call retries it.
                                        IsCommandProcessRequired = false;
                                    }
                                }
                                else if (!mgr.UpdateServerCommands(lServerCommands.CommandId, (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_RECEIVED, lServerCommands.ErrorCode, 1, objVFD.BusinessTIN))
                                {
                                    IsCommandProcessRequired = false;
                                }
                            }
                        }

                        // The loop continues past this branch only when there were no pending NEW
                        // rows and every acknowledgement succeeded; the next pass then re-queries
                        // and may poll the server.
                        if (IsCommandProcessRequired)
                        {
                            IsCommandProcessRequired = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Ends the call at once; IsReceived keeps whatever value it had reached before the
                // exception.
                VFDLogger.LogErrorMessage("Error while processing messages : " + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Check the Server Authenticity by comparing whether if regid is same
        /// </summary>
        /// <param name="RegIdFromServer"></param>
        /// <param name="sRegIdFromDB"></param>
        /// <returns></returns>
        private static bool IsRegIDSame(string RegIdFromServer, string sRegIdFromDB, bool IsRegIdToCompare)
        {
            // Returns false only when a comparison is requested, the server sent a non-null RegId,
            // and that RegId differs from the stored one. Example: compare=true, server "A",
            // stored "B" gives false. Compare=true with a null server RegId gives true.
            // Compare=false gives true whatever the values.
            bool bRet = true;

            if (IsRegIdToCompare)
            {
                if (RegIdFromServer != null)
                {
                    // A case-sensitive ordinal string comparison; a null stored RegId never equals
                    // a non-null server RegId.
                    bRet = (RegIdFromServer == sRegIdFromDB);
                }
                else
                {
                    bRet = true;
                }
            }
            else
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Fetches the device's pending messages from the server and maps them to ServerCommands
        /// rows, reporting failures through nErr rather than by throwing. The caller uses the list
        /// only when nErr is 0.
        /// </summary>
        private static List<ServerCommands> GetMessages(VFDMaster objVFD, ProxyProperties objProxyParams, int IsDeviceConnectedToLocalServer, out long nErr, string DevAdd)
        {
            List<ServerCommands> lServerCommands = new List<ServerCommands>();
            nErr = 0;

            try
            {
                ManageDownloadManager objManageDLM = new ManageDownloadManager();

                int DLMErr = 0;
                // The client version sent to the server comes from the download manager, not from
                // the caller.
                string sVersion = objManageDLM.GetCurrentVersion(out DLMErr);
                if (DLMErr == 0)
                {
                    if (!string.IsNullOrEmpty(sVersion))
                    {

                        RequestParams objRequestParams = new RequestParams();

                        objRequestParams.VFDSerial = objVFD.VFDSerial;
                        objRequestParams.ServerKey = objVFD.ServerKey;
                        objRequestParams.ClientVersion = sVersion;
                        objRequestParams.ClientID = objVFD.ClientId;
                        objRequestParams.AuthToken = objVFD.AuthToken;
                        objRequestParams.DevAdd = DevAdd;
                        // objConfig.TrialExpiryDate is sent with every request built here, as it
                        // is in SendACK and SendCancelCommand.
                        objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;

                        List<LogData> lstLog = new List<LogData>();
                        long Er = 0;
                        // The processor assembly depends on IsDeviceConnectedToLocalServer;
                        // SendACK and SyncPLU resolve it the same way.
                        string dllName = GetProcessAssemblyName(IsDeviceConnectedToLocalServer, out Er);
                        if (Er == 0)
                        {
                            if (string.IsNullOrWhiteSpace(dllName))
                            {
                                Er = -7035;
                                nErr = Er;
                                return lServerCommands;
                            }
                            // The processor fills lstLog through its out parameter, replacing the
                            // empty list created above.
                            Torvemex.VFDProcess.CoreClasses.VFDMessageRespose objVFDMessageRespose = new VFDProcessor(dllName).GetMessages(objRequestParams, objProxyParams, out lstLog);
                            LogProcess(lstLog);
                            if (objVFDMessageRespose.ResponseCode == 0)
                            {
                                if (objVFDMessageRespose.Messages != null && objVFDMessageRespose.Messages.Length > 0)
                                {
                                    // Each server message becomes one ServerCommands row with its
                                    // fields copied one for one.
                                    for (int i = 0; i < objVFDMessageRespose.Messages.Length; i++)
                                    {
                                        ServerCommands objServerCommands = new ServerCommands();
                                        objServerCommands.LogDate = objVFDMessageRespose.Messages[i].LogDate;
                                        objServerCommands.RegId = objVFDMessageRespose.Messages[i].RegId;
                                        objServerCommands.CommandId = objVFDMessageRespose.Messages[i].CommandId;
                                        objServerCommands.Command = objVFDMessageRespose.Messages[i].Command;
                                        objServerCommands.CommandType = objVFDMessageRespose.Messages[i].CommandType;
                                        objServerCommands.Date = objVFDMessageRespose.Messages[i].Date;
                                        objServerCommands.Param1 = objVFDMessageRespose.Messages[i].Param1;
                                        objServerCommands.Param2 = objVFDMessageRespose.Messages[i].Param2;
                                        objServerCommands.Param3 = objVFDMessageRespose.Messages[i].Param3;
                                        objServerCommands.Param4 = objVFDMessageRespose.Messages[i].Param4;
                                        objServerCommands.Param5 = objVFDMessageRespose.Messages[i].Param5;
                                        objServerCommands.Param6 = objVFDMessageRespose.Messages[i].Param6;
                                        objServerCommands.Param7 = objVFDMessageRespose.Messages[i].Param7;
                                        objServerCommands.Param8 = objVFDMessageRespose.Messages[i].Param8;
                                        objServerCommands.Param9 = objVFDMessageRespose.Messages[i].Param9;
                                        objServerCommands.Status = objVFDMessageRespose.Messages[i].Status;
                                        objServerCommands.MsgToken = objVFDMessageRespose.Messages[i].MsgToken;
                                        // The server decides per message whether the client must
                                        // run it. The caller also uses this flag to switch the
                                        // RegId check on or off.
                                        objServerCommands.IsProcessingRequired = objVFDMessageRespose.Messages[i].IsProcessingRequiredAtClient;
                                        // Every mapped row starts as not processed locally,
                                        // whatever its server status, so the local queries can
                                        // find it after insertion.
                                        objServerCommands.IsProcessed = (int)BCResKeys.IS_COMMAND_PROCESSED.NOT_PROCESSED;

                                        lServerCommands.Add(objServerCommands);
                                    }
                                }
                                else
                                {
                                    // A successful response with no messages is logged as an
                                    // error, but nErr stays 0 and the empty list makes the caller
                                    // end its loop.
                                    VFDLogger.LogErrorMessage(BCResKeys.MESSAGE_RES_MSG_NULL);
                                }
                            }
                            else
                            {
                                VFDLogger.LogErrorMessage("GetBCMessages_Return_ErrMessage");
                                // The server's response code is returned unchanged. The caller
                                // logs it and counts it toward its retry limit.
                                nErr = objVFDMessageRespose.ResponseCode;
                                // For response code 401 the stored session data for this
                                // BusinessTIN is cleared. A failed cleanup is only logged, and
                                // nErr stays 401.
                                if (nErr == 401)
                                {
                                    //clear old session value from local db before sending null back to calling function...
                                    if (!CleanSessionVariable(objVFD.BusinessTIN))
                                    {
                                        VFDLogger.LogErrorMessage("Error in CleanSessionVariable");
                                    }
                                }
                            }
                        }
                        else
                        {
                            nErr = Er;
                        }
                    }
                    else
                    {
                        // A blank client version stops the request before any server call.
                        nErr = -102;
                    }
                }
                else
                {
                    // A version lookup failure passes on the download manager's own error code.
                    nErr = DLMErr;
                }

            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error while processing messages : " + ex.Message);
                // A failure part-way through the mapping can leave a partial list. The caller
                // ignores it because nErr is non-zero.
                nErr = -1000000;
            }

            return lServerCommands;
        }

        /// <summary>
        /// Runs one stored command and records its outcome. Returns false when the caller should
        /// stop its loop: a failed clear-message call, a failed acknowledgement or an exception.
        /// </summary>
        private static bool ManageCommands(ServerCommands serverCommands, VFDMaster objVFD, ProxyProperties objProxyParams, int IsDeviceConnectedToLocalServer, string CurrentVersion, string DevAdd)
        {
            ManageServerCommands objMngSrvrCmds = new ManageServerCommands();
            // Stays true on every path that does not set it false, including when the PROCESSING
            // update fails and nothing runs.
            bool IsProcessingStatus = true;
            try
            {
                long Err;

                // Clear-message commands follow a separate path: they call the server's
                // clear-message operation and are never acknowledged.
                if (serverCommands.CommandType.ToLower() == Torvemex.VFDProcess.CoreClasses.BCReqKeys.CLEARMESSAGE)
                {
                    VFDLogger.LogErrorMessage("Doing Actions for Clear Message Command : " + serverCommands.CommandId);

                    ClearMessageRequestParams objClearMessageParams = new ClearMessageRequestParams();
                    objClearMessageParams.AuthToken = objVFD.AuthToken;
                    objClearMessageParams.ClientID = objVFD.ClientId;
                    // Here the version comes from the caller's CurrentVersion, not from the
                    // download manager used in GetMessages.
                    objClearMessageParams.ClientVersion = CurrentVersion;
                    objClearMessageParams.DevAdd = DevAdd;
                    // The message token comes from the stored command and is what the server
                    // receives in the clear request.
                    objClearMessageParams.MessageToken = serverCommands.MsgToken;
                    objClearMessageParams.ServerKey = objVFD.ServerKey;
                    objClearMessageParams.VFDSerial = objVFD.VFDSerial;

                    List<LogData> lstLog = new List<LogData>();

                    if (SendClearMessageCommand(objClearMessageParams, objProxyParams, ref lstLog))
                    {
                        VFDLogger.LogInfoMessage("Clear message command processed for command id : " + serverCommands.CommandId);
                        // Stores RECEIVED with error code 0 and marks the row as processed, so it
                        // leaves both local queries: it needs no ACK. A failed update is not
                        // logged and does not change the return value.
                        if (objMngSrvrCmds.UpdateServerCommands(serverCommands.CommandId, (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_RECEIVED, 0, 1, objVFD.BusinessTIN))
                        {
                            VFDLogger.LogInfoMessage(serverCommands.CommandId + " : updated server command status to processed");
                        }
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("Error while calling clear message for command id : " + serverCommands.CommandId);
                        // Only a failed clear-message call returns false; the row's status is left
                        // unchanged.
                        IsProcessingStatus = false; 
                    }

                    // Log entries are flushed on both outcomes, before returning.
                    LogProcess(lstLog);

                    return IsProcessingStatus;
                }

                // The row is marked PROCESSING before the command runs. If this update fails, the
                // command is not run and the method still returns true.
                if (objMngSrvrCmds.UpdateServerCommands(serverCommands.CommandId, (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_PROCESSING, objVFD.BusinessTIN))
                {
                    // ProcessServerCommand sets Err on success as well as failure, and Err decides
                    // both the stored status and whether an ACK is sent.
                    if (!ProcessServerCommand(serverCommands, objVFD.BusinessTIN, out Err))
                    {
                        int nStatus = (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_PROCESSED;
                        // An Err of -556 stores RECEIVED instead of PROCESSED, and the check
                        // further down then skips the acknowledgement for this command.
                        if (Err == -556)
                        {
                            nStatus = (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_RECEIVED;
                        }
                        VFDLogger.LogErrorMessage("Error while processing command : " + serverCommands.Command + ", command type : " + serverCommands.CommandType + ", command id : " + serverCommands.CommandId);
                        // The error code is stored with the row, so a later resend of the
                        // acknowledgement, for example after a duplicate, reports the same code.
                        if (objMngSrvrCmds.UpdateServerCommands(serverCommands.CommandId, nStatus, (int)Err, serverCommands.IsProcessed, objVFD.BusinessTIN))
                        {
                            VFDLogger.LogInfoMessage("Updated server command status with error : " + Err.ToString() + " for command type : " + serverCommands.CommandType + ", command id : " + serverCommands.CommandId);
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("Error in updating server command status with error : " + Err.ToString() + " for command type : " + serverCommands.CommandType + ", command id : " + serverCommands.CommandId);
                        }
                    }
                    else
                    {
                        // Success uses the same status rule, so a successful run that returns -556
                        // also ends in RECEIVED with no ACK.
                        int nStatus = (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_PROCESSED;
                        if (Err == -556)
                        {
                            nStatus = (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_RECEIVED;
                        }
                        // On success a failed status update is not logged.
                        if (objMngSrvrCmds.UpdateServerCommands(serverCommands.CommandId, nStatus, (int)Err, serverCommands.IsProcessed, objVFD.BusinessTIN))
                        {
                            VFDLogger.LogInfoMessage("Processed successfully command type : " + serverCommands.CommandType + ", command id : " + serverCommands.CommandId);
                        }
                    }

                    // Example: Err 12 stores PROCESSED with code 12, then sends an ACK with code
                    // 12; an ACK result of 0 moves the row to RECEIVED.
                    if (Err != -556)
                    {
                        int nErr = SendACK(serverCommands, Err, objVFD, objProxyParams, CurrentVersion, IsDeviceConnectedToLocalServer);
                        if (nErr == 0)
                        {
                            // RECEIVED together with IsProcessed 1 takes the row out of both local
                            // queries in ProcessServerCommandMessage.
                            if (objMngSrvrCmds.UpdateServerCommands(serverCommands.CommandId, (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_RECEIVED, (int)Err, 1, objVFD.BusinessTIN))
                            {
                                VFDLogger.LogErrorMessage("Updated server command status to received for command id : " + serverCommands.CommandId);
                            }
                        }
                        else
                        {
                            VFDLogger.LogInfoMessage("Error in sending status of server command id : " + serverCommands.CommandId + ", error : " + nErr.ToString());
                            // The row stays PROCESSED and not processed, so the unacknowledged
                            // query in a later call resends this ACK.
                            IsProcessingStatus = false;
                        }
                    }
                }
                else
                {
                    // The command is left untouched and can be tried again in a later pass.
                    VFDLogger.LogInfoMessage(BCResKeys.SRVRCMD_EXE_ERR_UPDATE_SVR_CMDS_TABLE);
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogInfoMessage("Exception in executing server command id : " + serverCommands.CommandId + ", error : " + ex.Message);
                // Resetting the row to NEW puts it back in the pending query, so a later call runs
                // it again from the start.
                if (objMngSrvrCmds.UpdateServerCommands(serverCommands.CommandId, (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_NEW, objVFD.BusinessTIN))
                {
                    VFDLogger.LogInfoMessage("Updated server command status to new");
                }
                else
                {
                    VFDLogger.LogErrorMessage("Error in udating server command status to new");
                }
                // An exception always makes the caller stop its loop.
                IsProcessingStatus = false;
            }
            return IsProcessingStatus;
        }

        /// <summary>
        /// Sends one clear-message request and reports success only when the call succeeds and the
        /// server confirms it. On an assembly lookup failure lstLog is left as passed in.
        /// </summary>
        private static bool SendClearMessageCommand(ClearMessageRequestParams objClearMessageParams, ProxyProperties objProxyParams, ref List<LogData> lstLog)
        {
            long Er = 0;
            // The assembly is always resolved with 0 for the connection flag, whatever the
            // caller's IsDeviceConnectedToLocalServer is.
            string dllName = GetProcessAssemblyName(0, out Er);
            if (Er == 0)
            {
                if (string.IsNullOrWhiteSpace(dllName))
                {
                    Er = -7035;
                    return false;
                }
                // The processor's out parameter replaces the caller's list through the ref, so
                // ManageCommands then logs the processor's entries.
                Torvemex.VFDProcess.CoreClasses.VFDClearMessageResponse objClearMessageResponse = new VFDProcessor(dllName).ClearMessageCommand(objClearMessageParams, objProxyParams, out lstLog);
                // A response code of 0 with a false Result still counts as failure.
                return objClearMessageResponse.ResponseCode == 0 && objClearMessageResponse.Result;
            }
            return false;
        }

        /// <summary>
        /// Method to send Message Acknowledgements
        /// </summary>
        /// <param name="objServerCommands"></param>
        /// <param name="AcdCode"></param>
        /// <param name="objVFD"></param>
        /// <param name="ProxyAddress"></param>
        /// <param name="ProxyUserName"></param>
        /// <param name="ProxyPasscode"></param>
        /// <returns></returns>
        public static int SendACK(ServerCommands objServerCommands, long AcdCode, VFDMaster objVFD, string ProxyAddress, string ProxyUserName,
            string ProxyPasscode, string CurrentVersion, int IsDeviceConnectedToLocalServer, string DevAdd=null)
        {
            // Packs the three proxy strings into ProxyProperties and passes everything else on
            // unchanged to the overload below.
            ProxyProperties objProxyProperties = new ProxyProperties();
            objProxyProperties.ProxyAddress = ProxyAddress;
            objProxyProperties.ProxyPasscode = ProxyPasscode;
            objProxyProperties.ProxyUserName = ProxyUserName;

            return SendACK(objServerCommands, AcdCode, objVFD, objProxyProperties, CurrentVersion, IsDeviceConnectedToLocalServer, DevAdd);
        }

        /// <summary>
        /// Reports a command's outcome code to the server and returns the server's response code: 0
        /// on success, a lookup or response code otherwise. Callers move a row to RECEIVED only
        /// after a 0 here.
        /// </summary>
        public static int SendACK(ServerCommands objServerCommands, long AcdCode, VFDMaster objVFD, ProxyProperties objProxyProperties, string CurrentVersion, int IsDeviceConnectedToLocalServer, string DevAdd=null)
        {
            Torvemex.VFDProcess.CoreClasses.VFDMessageACK objMessageAck = new Torvemex.VFDProcess.CoreClasses.VFDMessageACK();
            // A long code is cast to int; in the default unchecked context values beyond the int
            // range lose their high bits.
            objMessageAck.acdcode = (int)AcdCode;
            objMessageAck.Cmdid = objServerCommands.CommandId;
            // logdate and processdate come from two separate DateTime.Now reads, so they can
            // differ slightly.
            objMessageAck.logdate = Torvemex.VFDBox.Common.Global.FormatDateTimeForRequest(DateTime.Now);
            objMessageAck.MessageToken = objServerCommands.MsgToken;
            objMessageAck.processdate = Torvemex.VFDBox.Common.Global.FormatDateTimeForRequest(DateTime.Now);
            // The RegId is taken from the device record, not from the command being acknowledged.
            objMessageAck.RegId = objVFD.RegID;

            RequestParams objRequestParams = new RequestParams();
            objRequestParams.AuthToken = objVFD.AuthToken;
            objRequestParams.ClientID = objVFD.ClientId;
            objRequestParams.ClientVersion = CurrentVersion;
            objRequestParams.ServerKey = objVFD.ServerKey;
            objRequestParams.VFDSerial = objVFD.VFDSerial;
            objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;
            // DevAdd is sent only when the caller supplies a non-empty value; otherwise the field
            // stays unset.
            if (!string.IsNullOrEmpty(DevAdd))
            {
                objRequestParams.DevAdd = DevAdd;
            }

            List<LogData> lstLog = new List<LogData>();
            long Er = 0;
            // The assembly lookup follows the connection flag, the same as in GetMessages.
            string dllName = GetProcessAssemblyName(IsDeviceConnectedToLocalServer, out Er);
            if (Er == 0)
            {
                if (string.IsNullOrWhiteSpace(dllName))
                {
                    Er = -7035;
                    // A blank assembly name is reported to the caller as -7035.
                    return (int)Er;
                }
                Torvemex.VFDProcess.CoreClasses.VFDMessageACKResponse objMessageAckResponse = new VFDProcessor(dllName).SendMessageACK(objMessageAck, objRequestParams, objProxyProperties, out lstLog);
                LogProcess(lstLog);
                // The response code is cast to int; callers treat 0 as the server having accepted
                // the ACK.
                return (int)objMessageAckResponse.ResponseCode;
            }
            else
            {
                // A failed assembly lookup returns its own error code instead of a server
                // response.
                return (int)Er;
            }
        }

        /// <summary>
        /// Method to sync items from BC Server
        /// </summary>
        /// <param name="objVFD">objVFD object</param>
        /// <param name="ProxyAddress">Proxy address</param>
        /// <param name="ProxyUserName">User name for Proxy</param>
        /// <param name="ProxyPasscode">Password for Proxy</param>
        /// <param name="nErr">Output parameter - Error</param>
        /// <param name="Message">Output parameter - Message</param>
        /// <returns>true - success / false - failure</returns>
        public static bool SyncPLU(VFDMaster objVFD, string ProxyAddress, string ProxyUserName, string ProxyPasscode, int IsDeviceConnectedToLocalServer, out long nErr, out string Message, string DevAdd=null)
        {
            // Packs the three proxy strings into ProxyProperties and passes everything else on
            // unchanged to the overload below.
            ProxyProperties objProxyProperties = new ProxyProperties();
            objProxyProperties.ProxyAddress = ProxyAddress;
            objProxyProperties.ProxyPasscode = ProxyPasscode;
            objProxyProperties.ProxyUserName = ProxyUserName;
            return SyncPLU(objVFD, objProxyProperties, IsDeviceConnectedToLocalServer, out nErr, out Message, DevAdd);
        }

        /// <summary>
        /// Downloads the item catalogue and writes each item whose tax rate maps to a known HSN
        /// entry into the local PLU table. Server failures are reported through nError and
        /// exceptions through -1000000; Message is filled by the processor call.
        /// </summary>
        public static bool SyncPLU(VFDMaster objVFD, ProxyProperties objProxyProperties, int IsDeviceConnectedToLocalServer, out long nError, out string Message, string DevAdd = null)
        {
            bool RetVal = false;
            Message = string.Empty;
            nError = 0;

            try
            {
                ManageDownloadManager objManageDLM = new ManageDownloadManager();

                int DLMErr = 0;
                // Same version pre-check as GetMessages: a lookup error returns the download
                // manager's code, and a blank version returns -102.
                string sVersion = objManageDLM.GetCurrentVersion(out DLMErr);
                if (DLMErr == 0)
                {
                    if (!string.IsNullOrEmpty(sVersion))
                    {
                        RequestParams objRequestParams = new RequestParams();

                        // VFDSerial is the only request field set, with a fixed literal; no token,
                        // key or version goes into this request.
                        objRequestParams.VFDSerial = "5.15_BC_DIDGID";
                        List<LogData> lstLog = new List<LogData>();
                        long Er = 0;
                        string dllName = GetProcessAssemblyName(IsDeviceConnectedToLocalServer, out Er);
                        if (Er == 0)
                        {
                            if (string.IsNullOrWhiteSpace(dllName))
                            {
                                Er = -7035;
                                nError = Er;
                                return false;
                            }
                            // Message is set by the processor here and returned to the caller
                            // unchanged.
                            Torvemex.VFDProcess.Core.PLUResponse objPLUResponse = new VFDProcessor(dllName).GetPLUItems(objRequestParams, objProxyProperties, out lstLog, out Message);
                            LogProcess(lstLog);
                            Torvemex.VFDProcess.Core.Item[] items = null;
                            if (objPLUResponse != null)
                            {
                                if (objPLUResponse.ResponseCode == 0)
                                {
                                    List<PLUMaster> plumaster = new List<PLUMaster>();
                                    // A successful response with no items returns true.
                                    if (objPLUResponse.Items != null && objPLUResponse.Items.Length > 0)
                                    {
                                        items = objPLUResponse.Items;
                                        foreach (Torvemex.VFDProcess.Core.Item item in items)
                                        {
                                            // A fresh manager is created for each item.
                                            ManageHSNMaster objMngHSN = new ManageHSNMaster();
                                            Er = 0;
                                            // The item's tax percentage selects the HSN entry.
                                            // Items with no match, or whose lookup fails, are
                                            // skipped without a log entry.
                                            HSNMaster objHSN = objMngHSN.GetHSNMasterByTax(item.ItemTaxPercentage, out Er);
                                            if (Er == 0 && objHSN != null)
                                            {
                                                PLUMaster pluItem = new PLUMaster();
                                                // Every synced item gets the same fixed currency and
                                                // is stored as enabled.
                                                pluItem.Currency = "INR";
                                                pluItem.HSNId = objHSN.Id;
                                                pluItem.ItemCode = item.ItemCode;
                                                pluItem.ItemName = item.ItemName;
                                                pluItem.IsEnabled = 1;
                                                pluItem.UnitOfMeasurement = item.ItemUom;
                                                pluItem.UnitPrice = item.ItemPrice;

                                                plumaster.Add(pluItem);
                                            }
                                        }
                                        if (plumaster.Count > 0)
                                        {
                                            // Items are added one at a time through an instance
                                            // method. A failed add is only logged and does not
                                            // affect nError or the return value.
                                            VfdOperations objVfdOperations = new VfdOperations();

                                            foreach (PLUMaster pluItem in plumaster)
                                            {
                                                if (objVfdOperations.AddItemsinPLU(pluItem, "Synchronised"))
                                                {
                                                    VFDLogger.LogInfoMessage("Successfully sysnchronized item : " + pluItem.ItemCode);
                                                }
                                                else
                                                {
                                                    VFDLogger.LogInfoMessage("Failed to sysnchronized item : " + pluItem.ItemCode);
                                                }
                                            }
                                            RetVal = true;
                                        }
                                    }
                                    else
                                    {
                                        //Response doesnt contain any item to dwonload as of now
                                        VFDLogger.LogErrorMessage("GetPLUItems_Api_Return_NoItemToSync");
                                        // An empty item list is not treated as an error.
                                        RetVal = true;
                                    }
                                }
                                else
                                {
                                    VFDLogger.LogErrorMessage("Error while getting item from BC Server.");
                                    // A non-zero server response code is passed out through
                                    // nError.
                                    nError = objPLUResponse.ResponseCode;
                                }
                            }
                            else
                            {
                                VFDLogger.LogErrorMessage("GetPLUItems_Api_Return_ResponseNull");
                                // A null response is a failure, with the no-response code of
                                // GetPLUForNTR.
                                nError = 5001;
                            }
                        }
                        else
                        {
                            nError = Er;
                        }
                    }
                    else
                    {
                        nError = -102;
                        return RetVal;
                    }
                }
                else
                {
                    nError = DLMErr;
                    return RetVal;
                }
                
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error while syncing items : " + ex.Message);
                // Any exception returns false with nError -1000000.
                nError = -1000000;
                RetVal = false;
            }
            return RetVal;
        }

        /// <summary>
        /// Method to send cancel command to device
        /// </summary>
        /// <param name="DevAddress">DevAddress</param>
        /// <param name="Port">Port specified in config</param>
        /// <param name="SerialPort">SerialPort object from config.Xml - not null if it is RS232 cable communication</param>
        /// <param name="IsSerialPortCommunication">true - for RS232 cable / false - for HID</param>
        /// <returns>true - success / false - failure</returns>
        public static bool SendCancelCommand(string DevAddress, string Port, _SerialPort SerialPort, bool IsSerialPortCommunication)
        {
            // Sends a cancel command straight to the device over a serial port or the other
            // connection type, and returns only the device call's boolean result.
            SignRequestParams objRequestParams = new SignRequestParams();
            objRequestParams.DevAdd = DevAddress;
            objRequestParams.DevPort = Port;
            objRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;

            if (IsSerialPortCommunication)
            {
                // In this branch SerialPort must be non-null, since its settings are read directly
                // into the request.
                objRequestParams.IsDeviceConnectedOnSerialPort = true;

                // Name, baud rate, data bits, parity and stop bits are copied one for one into a
                // new ComPort.
                objRequestParams.SerialPortProperties = new ComPort();
                objRequestParams.SerialPortProperties.Name = SerialPort.Name;
                objRequestParams.SerialPortProperties.BaudRate = SerialPort.BaudRate;
                objRequestParams.SerialPortProperties.DataBits = SerialPort.DataBits;
                objRequestParams.SerialPortProperties.Parity = SerialPort.Parity;
                objRequestParams.SerialPortProperties.StopBits = SerialPort.StopBits;
            }
            else
            {
                objRequestParams.IsDeviceConnectedOnSerialPort = false;
            }

            List<LogData> lstLog = new List<LogData>();
            long Err = 0;
            // Unlike the server calls, this resolves nothing through GetProcessAssemblyName and
            // always uses VFDCoreResKeys.CONST_PROCESS_DLL_NAME. The error code returned in Err is
            // not passed on.
            bool result = new Sign(VFDCoreResKeys.CONST_PROCESS_DLL_NAME).SendCancelCommandToDevice(objRequestParams, ref lstLog, out Err);
            // The device call's log entries are flushed before the result is returned.
            LogProcess(lstLog);

            return result;
        }

        /// <summary>
        /// Instance wrapper that calls the six-argument overload with false as its last argument,
        /// and returns that overload's outputs and result.
        /// </summary>
        public bool CheckIfUpdateAvailable(VFDMaster objVFD, OperationInputParams objInputParams, out long nErr, out string Message, out string Version)
        {
            nErr = 0;
            Message = string.Empty;
            Version = string.Empty;
            return CheckIfUpdateAvailable(objVFD, objInputParams, out nErr, out Message, out Version, false);
        }
    }
}
