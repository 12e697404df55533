/*
 * Creates recommended-speed detectors: each CreateRecommendedSpeedDetector call builds a new
 * RecommendedRecordingSpeedDetectorManaged around the given parameters and returns it. The factory
 * keeps no reference to what it creates and has no resources of its own. Its disposal does nothing
 * beyond suppressing finalization.
 */
using System;

namespace MetaWebEx
{
    public class RecommendedRecordingSpeedFactory : IRecommendedRecordingSpeedFactory, IDisposable
    {

        public RecommendedRecordingSpeedFactory() : base()
        {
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

        public override IRecommendedRecordingSpeedDetector CreateRecommendedSpeedDetector(DetectorCreationParams creationParams)
        {
            // The parameters pass through unchecked; if they are null, the dummy detector falls
            // back to 2.5.
            IRecommendedRecordingSpeedDetector detector = new RecommendedRecordingSpeedDetectorManaged(creationParams);

            return detector;
        }
    };
}
