/*
 * The two kinds of reward, CASH and HP.
 */
namespace FenveRia
{
	public enum RewardType
	{
		CASH,
		HP
	}
}
