/*
 * Produces a fixed recommended recording speed for a player without measuring anything.
 * RecommendedRecordingSpeedDetectorManaged runs DoDetectDummy on a new thread. It signals Started,
 * waits 999 ms, picks a speed from the creation parameters and passes it to Finished. Both the
 * listener and the parameters may be null; a null listener only suppresses the two notifications.
 */
using System;
using System.Linq;

namespace MetaWebEx
{
    class DummySpeedDetectorManaged : IDisposable
    {
        public DummySpeedDetectorManaged(IRecommendedRecordingSpeedFactory.DetectorCreationParams creationParams,
                IRecommendedRecordingSpeedDetectorListener listener)
        {
            m_listener = listener;
            m_creationParams = creationParams;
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

        public void Dispose()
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

        public void DoDetectDummy()
        {
            RecordingSpeed speed = null;

            if (m_listener != null)
            {
                m_listener.Started();
            }

            System.Threading.Thread.Sleep(999);

            speed = new RecordingSpeed();
            // 2.5 survives only when the parameters are null, or when PlayerId is empty,
            // PluginName is empty and the source key is not "spotify.app".
            speed.AccurateSpeed = 2.5;

            if (m_creationParams != null)
            {
                if (!String.IsNullOrEmpty(m_creationParams.PlayerId))
                {
                    // Contains is case-sensitive, and the checks are ordered: a PlayerId holding
                    // both "napster" and "amazon" gets 2.0.
                    if (m_creationParams.PlayerId.Contains("napster") || m_creationParams.PlayerId.Contains("rhapsody"))
                    {
                        speed.AccurateSpeed = 2.0;
                    }
                    else if (m_creationParams.PlayerId.Contains("amazon"))
                    {
                        speed.AccurateSpeed = 5.0;
                    }
                    else
                    {
                        speed.AccurateSpeed = 3.0;
                    }
                }
                
                // Later checks overwrite earlier ones: a non-empty PluginName or the "spotify.app"
                // source key yields 10 whatever PlayerId gave.
                if (!String.IsNullOrEmpty(m_creationParams.PluginName))
                {
                    speed.AccurateSpeed = 10;
                }

                if (m_creationParams.SitehintSourceKey == "spotify.app")
                {
                    speed.AccurateSpeed = 10;
                }
            }

            // The cast truncates: 2.5 becomes Speed 2, while 2.0, 3.0, 5.0 and 10 convert exactly.
            speed.Speed = (uint)speed.AccurateSpeed;

            if (m_listener != null)
            {
                m_listener.Finished(speed);
            }
        }

        IRecommendedRecordingSpeedDetectorListener m_listener;
        IRecommendedRecordingSpeedFactory.DetectorCreationParams m_creationParams;
    }
}
