/// <summary>
/// Plain data holder for a user's record: seven public string fields (bossKills, deadTimes,
/// killMonsterNum, level, ranking, score, userName), each set from the constructor argument of the
/// same name.
/// </summary>
public class UserInfoModel
{
	public string bossKills;

	public string deadTimes;

	public string killMonsterNum;

	public string level;

	public string ranking;

	public string score;

	public string userName;

	public UserInfoModel (string bossKills, string deadTimes, string killMonsterNum, string level, string ranking, string score, string userName)
	{
		this.bossKills = bossKills;
		this.deadTimes = deadTimes;
		this.killMonsterNum = killMonsterNum;
		this.level = level;
		this.ranking = ranking;
		this.score = score;
		this.userName = userName;
	}
}
