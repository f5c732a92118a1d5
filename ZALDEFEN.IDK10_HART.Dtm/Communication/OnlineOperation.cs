namespace ZALDEFEN.IDK10_HART.Dtm.Communication
{
    using System;
    using System.Linq;

    using Fdt;
    using Fdt.Dtm;
    using Fdt.Dtm.CommonComponent.Contract.DtmOperations;
    using Fdt.Dtm.CommonComponent.Infrastructure.DtmOperations;
    using Fdt.Frame.AuditTrail;

    using MmSoftware.DtmManager.DtmUiMessages;
    using MmSoftware.DtmManager.FdtIntegration;
    using MmSoftware.DtmManager.Parameter;
    using MmSoftware.DtmManager.Parameter.Interfaces.Base;
    using MmSoftware.DtmManager.Parameter.ParameterAccess;
    using MmSoftware.DtmManager.Parameter.Types;

    /// <summary>
    /// Runs upload and download as asynchronous communication jobs; each job and its async result
    /// stay in fields so the cancel methods can reach the running job, and they are cleared when
    /// the job ends or fails to start.
    /// </summary>
    internal class OnlineOperation : MmSoftware.DtmManager.Communication.OnlineOperationBase
    {
        /// <summary>The upload communication job.</summary>
        private MmSoftware.DtmManager.Communication.CommunicationJob _uploadCommunicationJob;

        /// <summary>The download communication job.</summary>
        private MmSoftware.DtmManager.Communication.CommunicationJob _downloadCommunicationJob;

        /// <summary>The asynchronous result to cancel.</summary>
        private IAsyncResult _uploadAsyncResult;

        /// <summary>The asynchronous result to cancel.</summary>
        private IAsyncResult _downloadAsyncResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineOperation"/> class.
        /// </summary>
        /// <param name="deviceModel">The device model.</param>
        public OnlineOperation(DeviceModelBase deviceModel)
            : base(deviceModel, DtmOperationExecutionType.Asynchronous)
        {
            this._uploadCommunicationJob = null;
            this._downloadCommunicationJob = null;
        }

        /// <summary>
        /// Reads the data from device.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="token">The token.</param>
        /// <param name="progressCallback">The progress callback.</param>
        protected override void ReadDataFromDevice(ManualDtmOperation operation, DtmOperationCancellationToken token, ProgressCallback progressCallback)
        {
            if (operation is null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            try
            {
                // The job works on a working copy of the online dataset, not on the online dataset
                // itself.
                var communicationWorkingCopy = this.DeviceModel.OnlineDataset.CreateWorkingCopy();

                this._uploadCommunicationJob = new MmSoftware.DtmManager.Communication.CommunicationJob(this.DeviceModel, communicationWorkingCopy, DtmOperationExecutionType.Asynchronous, this.C("UploadParameters"));

                var onlineParameterAccess = this.DeviceModel.OnlineDataset.ParameterAccess;
                var offlineParameterAccess = this.DeviceModel.OfflineDataset.ParameterAccess;

                // Only parameters present in both datasets are read, since only those can later be
                // copied into the offline dataset.
                foreach (var onlineParameter in onlineParameterAccess.AllParameters)
                {
                    // Cancellation while building requests throws, which the catch turns into an
                    // operation exception before any job starts.
                    token.ThrowIfCancellationRequested();

                    // Check whether online parameter exists also in offline dataset
                    if (offlineParameterAccess.AllParameters.Any(p => p.Id == onlineParameter.Id))
                    {
                        this._uploadCommunicationJob.AddReadRequest(new MmSoftware.DtmManager.Communication.ParameterReadRequest()
                        {
                            ParameterId = onlineParameter.Id
                        });
                    }
                }

                this._uploadAsyncResult = this._uploadCommunicationJob.BeginExecute(
                    asyncResult =>
                        {
                            this.ReadDataJobComplete(asyncResult, operation, token);
                        },
                    (progressinfo, asyncState) =>
                        {
                            this.ReadDataJobProgress(progressinfo, asyncState, progressCallback);
                        },
                    operation.AsyncState);
            }
            catch (Exception ex)
            {
                // Clearing both fields keeps a later cancel call from acting on a job that never
                // started.
                this._uploadAsyncResult = null;
                this._uploadCommunicationJob = null;
                operation.SetException(ex);
            }
        }

        /// <summary>
        /// Cancels the read data from device.
        /// </summary>
        /// <param name="asyncResult">The asynchronous result.</param>
        public override void CancelReadDataFromDevice(IAsyncResult asyncResult)
        {
            base.CancelReadDataFromDevice(asyncResult);

            // Send cancel request, see also ReadDataJobComplete()
            var uploadCommunicationJob = this._uploadCommunicationJob;
            var uploadAsyncResult = this._uploadAsyncResult;
            if (uploadCommunicationJob is not null && uploadAsyncResult is not null)
            {
                // Only a job that has started and not yet completed is cancelled; completion
                // clears the async result first, so a late cancel does nothing.
                uploadCommunicationJob.CancelExecute(uploadAsyncResult);
            }
        }

        /// <summary>
        /// Handles the job complete.
        /// </summary>
        /// <param name="asyncResult">The asynchronous result.</param>
        /// <param name="uploadOperation">The read data from device operation.</param>
        /// <param name="token">The token.</param>
        private void ReadDataJobComplete(IAsyncResult asyncResult, ManualDtmOperation uploadOperation, DtmOperationCancellationToken token)
        {
            try
            {
                try
                {
                    // Cleared before EndExecute so a concurrent cancel no longer targets a
                    // finished job.
                    this._uploadAsyncResult = null;

                    // EndExecute rethrows any job failure, so the offline dataset is neither
                    // synchronized nor saved after a failed upload.
                    this._uploadCommunicationJob.EndExecute(asyncResult); // To avoid memory leaks

                    // Update Offline DataSet
                    this.SynchronizeOfflineDataset(token);

                    // Saving happens only after synchronization finishes, so the UI update message
                    // below is sent only for persisted offline data.
                    this.DeviceModel.SaveOfflineDatasetWithTransaction();

                    var evt = new OfflineDataUpdateMessage();
                    this.DeviceModel.DtmComponent.Functions.SendUiFunctionEvent(evt);
                    uploadOperation.SetCompleted();
                }
                catch (Exception ex)
                {
                    uploadOperation.SetException(ex);
                }
            }
            finally
            {
                // Cleared in finally so the job field is released whether the upload succeeded,
                // failed, or threw while saving.
                this._uploadCommunicationJob = null;
            }
        }

        /// <summary>
        /// Handles the job progress.
        /// </summary>
        /// <param name="progressinfo">The progressinfo.</param>
        /// <param name="asyncState">State of the asynchronous.</param>
        /// <param name="progressCallback">The progress callback.</param>
        private void ReadDataJobProgress(ProgressInfo progressinfo, object asyncState, ProgressCallback progressCallback)
        {
            if (progressinfo is not null && progressCallback is not null)
            {
                // The callback gets a new ProgressInfo carrying only the percentage and message of
                // the job's progress.
                ProgressInfo adoptedProgressInfo = new ProgressInfo(progressinfo.PercentComplete)
                {
                    Message = progressinfo.Message
                };

                progressCallback(adoptedProgressInfo, asyncState);
            }
        }

        /// <summary>
        /// Writes the data to device.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="token">The token.</param>
        /// <param name="progressCallback">The progress callback.</param>
        protected override void WriteDataToDevice(ManualDtmOperation operation, DtmOperationCancellationToken token, ProgressCallback progressCallback)
        {
            if (operation is null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            try
            {
                var communicationWorkingCopy = this.DeviceModel.OnlineDataset.CreateWorkingCopy();

                this._downloadCommunicationJob = new MmSoftware.DtmManager.Communication.CommunicationJob(this.DeviceModel, communicationWorkingCopy, DtmOperationExecutionType.Asynchronous, this.C("DownloadParameters"));

                var onlineParameterAccess = communicationWorkingCopy.ParameterAccess;
                var offlineParameterAccess = this.DeviceModel.OfflineDataset.ParameterAccess;

                foreach (var onlineParameter in onlineParameterAccess.AllParameters)
                {
                    token.ThrowIfCancellationRequested();

                    // A parameter is written only when both its online and offline counterparts
                    // expose values; others are skipped silently.
                    var onlineParameterValueProperties = onlineParameter as IValueProperties;
                    var offlineParameterValueProperties = offlineParameterAccess.AllParameters.FirstOrDefault(p => p.Id == onlineParameter.Id) as IValueProperties;

                    // Check whether online parameter exists also in offline dataset
                    if (onlineParameterValueProperties is not null && offlineParameterValueProperties is not null)
                    {
                        // The description is built before SetValue, so it records the device value
                        // that the write replaces.
                        var parameterDescription = this.CreateParameterDescription(onlineParameter);

                        // The offline value goes into the job's working copy so the write request
                        // sends the stored configuration to the device.
                        onlineParameterValueProperties.SetValue(offlineParameterValueProperties.GetValue());

                        this._downloadCommunicationJob.AddWriteRequest(new MmSoftware.DtmManager.Communication.ParameterWriteRequest()
                        {
                            ParameterId = onlineParameter.Id,
                            ParameterOriginalValue = parameterDescription
                        });
                    }
                }

                this._downloadAsyncResult = this._downloadCommunicationJob.BeginExecute(
                    asyncResult =>
                        {
                            this.WriteDataJobComplete(asyncResult, operation, token);
                        },
                    (progressinfo, asyncState) =>
                        {
                            this.WriteDataJobProgress(progressinfo, asyncState, progressCallback);
                        },
                    operation.AsyncState);
            }
            catch (Exception ex)
            {
                this._downloadAsyncResult = null;
                this._downloadCommunicationJob = null;
                operation.SetException(ex);
            }
        }

        /// <summary>
        /// Cancels the write data to device.
        /// </summary>
        /// <param name="asyncResult">The asynchronous result.</param>
        public override void CancelWriteDataToDevice(IAsyncResult asyncResult)
        {
            base.CancelWriteDataToDevice(asyncResult);

            // Send cancel request, see also WriteDataJobComplete()
            var downloadCommunicationJob = this._downloadCommunicationJob;
            var downloadAsyncResult = this._downloadAsyncResult;
            if (downloadCommunicationJob is not null && downloadAsyncResult is not null)
            {
                downloadCommunicationJob.CancelExecute(downloadAsyncResult);
            }
        }

        /// <summary>
        /// Handles the job complete.
        /// </summary>
        /// <param name="asyncResult">The asynchronous result.</param>
        /// <param name="writeDataOperation">The write data operation.</param>
        /// <param name="token">The token.</param>
        private void WriteDataJobComplete(IAsyncResult asyncResult, ManualDtmOperation writeDataOperation, DtmOperationCancellationToken token)
        {
            try
            {
                try
                {
                    this._downloadAsyncResult = null;

                    // EndExecute rethrows a job failure, which then completes the operation with
                    // that exception instead of SetCompleted.
                    this._downloadCommunicationJob.EndExecute(asyncResult); // To avoid memory leaks

                    var evt = new OfflineDataUpdateMessage();
                    this.DeviceModel.DtmComponent.Functions.SendUiFunctionEvent(evt);

                    writeDataOperation.SetCompleted();
                }
                catch (Exception ex)
                {
                    writeDataOperation.SetException(ex);
                }
            }
            finally
            {
                // Released in finally so a later download or cancel never reuses a finished job.
                this._downloadCommunicationJob = null;
            }
        }

        /// <summary>
        /// Handles the job progress.
        /// </summary>
        /// <param name="progressinfo">The progressinfo.</param>
        /// <param name="asyncState">State of the asynchronous.</param>
        /// <param name="progressCallback">The progress callback.</param>
        private void WriteDataJobProgress(ProgressInfo progressinfo, object asyncState, ProgressCallback progressCallback)
        {
            if (progressinfo is not null && progressCallback is not null)
            {
                ProgressInfo adoptedProgressInfo = new ProgressInfo(progressinfo.PercentComplete)
                {
                    Message = progressinfo.Message
                };

                progressCallback(adoptedProgressInfo, asyncState);
            }
        }

        /// <summary>
        /// Reads the device status.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="progressCallback">The progress callback.</param>
        /// <exception cref="System.ArgumentNullException">Parameter 'operation' must not be null (Nothing in Visual Basic).</exception>
        protected override void ReadDeviceStatus(ManualDtmOperation<DeviceStatus> operation, ProgressCallback progressCallback)
        {
            if (operation is null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            // Return the current device status.
            operation.SetResult(new DeviceStatus(StatusFlag.StsOk));
        }

        /// <summary>
        /// Gets the supported transfers.
        /// </summary>
        /// <returns>A bitmask that represent the currently supported transfers. This can be a combination of the flags defined 
        /// in <see cref="SupportedTransfer"/>enumeration</returns>
        protected override SupportedTransfer GetSupportedTransfers()
        {
            // Both upload and download are always advertised.
            return SupportedTransfer.BothTransferSupported;
        }

        /// <summary>
        /// Synchronizes the offline dataset.
        /// </summary>
        /// <param name="token">The token.</param>
        private void SynchronizeOfflineDataset(DtmOperationCancellationToken token)
        {
            var onlineParameters = this.DeviceModel.OnlineDataset.ParameterAccess.AllParameters;

            foreach (IParameter sourceParameter in onlineParameters)
            {
                token.ThrowIfCancellationRequested();

                // Only parameters with base, value and online properties are copied; others stay
                // unchanged offline.
                if (sourceParameter is IBaseProperties && sourceParameter is IValueProperties && sourceParameter is IOnlineProperties)
                {
                    var targetParameter = this.DeviceModel.OfflineDataset.ParameterAccess.AllParameters.FirstOrDefault(p => p.Id == sourceParameter.Id);

                    if (targetParameter is IBaseProperties && targetParameter is IValueProperties)
                    {
                        // An invalid or insecure online value stops the whole copy: parameters
                        // before it are already copied, those after it are not, and the upload
                        // still saves and completes.
                        if (((IBaseProperties)sourceParameter).IsValid == false || ((IOnlineProperties)sourceParameter).IsInsecure)
                        {
                            // DtmLog: Only to give some hints for SimDtm use to check whether online dataset contains correct parameter values.
                            this.DeviceModel.DtmComponent.Logger.LogError(this, $"Failed to synchronize OnlineDataset and OfflineDataset, parameter {sourceParameter.Id} in OnlineDataset is invalid or insecure.");

                            break;
                        }

                        ((IValueProperties)targetParameter).SetValue(((IValueProperties)sourceParameter).GetValue());
                    }
                }
            }
        }

        /// <summary>
        /// Creates the parameter description.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter description.</returns>
        private ParameterDescription CreateParameterDescription(IParameter parameter)
        {
            var id = parameter.Id;
            // "?" stands in for any piece of the description that cannot be taken from the
            // parameter.
            var value = "?";
            var unit = "?";
            var label = "?";

            var basePropertiesInterface = parameter as IBaseProperties;

            if (basePropertiesInterface is not null)
            {
                unit = this.DeviceModel.ResourceProvider.TranslateToken(basePropertiesInterface.Unit);
                label = this.DeviceModel.ResourceProvider.TranslateToken(basePropertiesInterface.Label);
            }

            var onlinePropertiesInterface = parameter as IOnlineProperties;

            // An insecure value is shown as "?" rather than the possibly wrong device value.
            if (onlinePropertiesInterface is not null && onlinePropertiesInterface.IsInsecure)
            {
                value = "?";
            }
            else
            {
                var valueInterface = parameter as IValueProperties;

                if (valueInterface is not null)
                {
                    value = valueInterface.GetValue().ToString();
                }
            }

            return new ParameterDescription(id, value, unit)
            {
                Descriptor = label,
            };
        }
    }
}
