/*
 * Contract for a detector that reports a recommended recording speed to its listener.
 */
namespace MetaWebEx
{
	public interface IRecommendedRecordingSpeedDetector
	{
		void SetListener(IRecommendedRecordingSpeedDetectorListener listener);

		void Start();
	}
}
