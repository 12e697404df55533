/*
 * Callbacks for the start and the end of detection. Finished carries the resulting speed.
 */
namespace MetaWebEx
{
	public interface IRecommendedRecordingSpeedDetectorListener
	{
		void Started();

		void Finished(RecordingSpeed speed);
	}
}
