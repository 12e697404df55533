/*
 * Adapts a PlayerApp to the SiteHintPlayerApp shape. The constructor copies five descriptive
 * values from the wrapped app once. Every action and recording query is forwarded unchanged to
 * that app and its result returned as is. Update refreshes only IsInstalled. Disposal never
 * touches the wrapped app.
 */
using System;
using System.Collections.Generic;

namespace MetaWebEx
{
    public class SiteHintPlayerAppManaged : SiteHintPlayerApp, IDisposable
    {
        public SiteHintPlayerAppManaged(PlayerApp playerApp)
        {
            // A null playerApp is stored here and then throws NullReferenceException on the next
            // line, before any property is set.
            _playerApp = playerApp;

            // These are snapshots taken at construction. Later changes on the wrapped app show
            // here only for IsInstalled, and only after Update is called.
            Id = playerApp.Id;
            Name = playerApp.Name;
            IsInstalled = playerApp.IsInstalled;
            MaxAllowedInstances = playerApp.MaxAllowedInstances;
            IsTagPollingSupported = playerApp.IsTagPollingSupported;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoDispose();
            }
            else
            {
                DoDisownedDispose();
            }
        }

        /// <summary>
        /// Sealed, so subclasses customize cleanup only through Dispose(bool). SuppressFinalize
        /// runs after the owned cleanup has finished.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void DoDispose()
        {
            DoDisownedDispose();
        }

        private void DoDisownedDispose()
        {
        }

        public override bool Launch()
        {
            return _playerApp.Launch();
        }

        public override bool IsRunning()
        {
            return _playerApp.IsRunning();
        }

        public override bool Kill()
        {
            return _playerApp.Kill();
        }

        public override bool Close()
        {
            return _playerApp.Close();
        }

        public override bool BringToTop()
        {
            return _playerApp.BringToTop();
        }

        public override bool IsRestartNeededForRecordingQuality(RecordingQuality quality)
        {
            return _playerApp.IsRestartNeededForRecordingQuality(quality);
        }

        public override List<RecordingQualityProfile> GetRecordingQualityProfiles()
        {
            return _playerApp.GetRecordingQualityProfiles();
        }

        public override bool IsRestartNeededForRecordingQualityProfile(RecordingQualityProfile oldQualityProfile, RecordingQualityProfile newQualityProfile)
        {
            return _playerApp.IsRestartNeededForRecordingQualityProfile(oldQualityProfile, newQualityProfile);
        }

        public override List<RecordingSpeed> GetRecordingSpeeds()
        {
            return _playerApp.GetRecordingSpeeds();
        }

        public override void Update()
        {
            // Reading IsInstalled on the wrapped app can rerun its detection, as in the player
            // classes whose getter calls Initialize.
            IsInstalled = _playerApp.IsInstalled;
        }

        /// <summary>
        /// The wrapped app. It is set once in the constructor and is never disposed by this class.
        /// </summary>
        private PlayerApp _playerApp;
    }
}
