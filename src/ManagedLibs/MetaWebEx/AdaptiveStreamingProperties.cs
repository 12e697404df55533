/// <summary>
/// Holds adaptive streaming state as plain fields. The Part_ fields matter when IsPart is set and
/// the Movie_ fields when IsMovie is set. The constructor clears every field, which a new instance
/// would have anyway.
/// </summary>
internal class AdaptiveStreamingProperties
{
	public AdaptiveStreamingProperties()
	{
		this.IsPart = false;
		this.Part_ScaledVideoWidth = 0;
		this.Part_ScaledVideoHeight = 0;
		this.Part_Number = 0;
		this.Part_StartDuration = 0;
		this.Part_RecordedDuration = 0;
		this.Part_IsKnownMovieStart = false;
		this.IsMovie = false;
		this.Movie_ScaledVideoWidth = 0;
		this.Movie_ScaledVideoHeight = 0;
		this.Movie_IsStarted = false;
	}

	public bool IsPart;

	public int Part_ScaledVideoWidth;

	public int Part_ScaledVideoHeight;

	public int Part_Number;

	public int Part_StartDuration;

	public int Part_RecordedDuration;

	public bool Part_IsKnownMovieStart;

	public bool IsMovie;

	public int Movie_ScaledVideoWidth;

	public int Movie_ScaledVideoHeight;

	public bool Movie_IsStarted;
}
