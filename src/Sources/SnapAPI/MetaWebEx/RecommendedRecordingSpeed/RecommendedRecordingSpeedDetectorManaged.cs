/*
 * Implements the speed detector interface by handing the work to DummySpeedDetectorManaged on a
 * new thread. SetListener stores the receiver of results. Start copies the current listener and
 * creation parameters into a fresh dummy detector, so a listener set after Start is not notified
 * by that run.
 */
using System;

namespace MetaWebEx
{
    class RecommendedRecordingSpeedDetectorManaged : IRecommendedRecordingSpeedDetector, IDisposable
    {
        public RecommendedRecordingSpeedDetectorManaged(IRecommendedRecordingSpeedFactory.DetectorCreationParams creationParams)
        {
            m_listener = null;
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

        public virtual void SetListener(IRecommendedRecordingSpeedDetectorListener listener)
        {
            m_listener = listener;
        }

        public virtual void Start()
        {
            // Each Start makes a new detector and a new thread and replaces m_dummyDetector. The
            // listener's Started and Finished calls arrive on that thread, not on the caller's.
            DummySpeedDetectorManaged dummySpeedDetector = new DummySpeedDetectorManaged(m_creationParams, m_listener);

            m_dummyDetector = new System.Threading.Thread(dummySpeedDetector.DoDetectDummy);
            m_dummyDetector.Start();
        }

        IRecommendedRecordingSpeedDetectorListener m_listener;
        IRecommendedRecordingSpeedFactory.DetectorCreationParams m_creationParams;
        System.Threading.Thread m_dummyDetector;
    }
}
