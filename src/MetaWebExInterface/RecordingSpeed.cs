/*
 * A recording speed, held both as a whole number and as an exact double.
 */
namespace MetaWebEx
{
	public class RecordingSpeed
	{
		public uint Speed { get; set; }

		public double AccurateSpeed { get; set; }
	}
}
