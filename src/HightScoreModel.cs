/// <summary>
/// Holds one high-score entry as five public strings, each set from the matching constructor
/// argument, with no parsing or validation.
/// </summary>
public class HightScoreModel
{
	public string deadtimes;

	public string level;

	public string playerName;

	public string rank;

	public string score;

	public HightScoreModel (string deadtimes, string level, string playerName, string rank, string score)
	{
		this.deadtimes = deadtimes;
		this.level = level;
		this.playerName = playerName;
		this.rank = rank;
		this.score = score;
	}
}
