/*
 * One row of the results board: a name, a fish count, the total and biggest fish, a payout, and a
 * flag that marks the human player.
 */
namespace Garsara.WeighIn
{
	public class TournamentResult
	{
		public string name;

		public int fishCount;

		public float total;

		public float bigFish;

		public float Payout
		{
			get;
			set;
		}

		public bool player;

		public TournamentResult()
		{
		}

		/// <summary>
		/// Creates an NPC placeholder with zero catch; Payout and player keep their defaults of 0
		/// and false.
		/// </summary>
		public TournamentResult(string name)
		{
			this.name = name;
			this.fishCount = 0;
			this.total = (this.bigFish = 0f);
		}

		public TournamentResult(string name, int fishCount, float total, float bigFish)
		{
			this.name = name;
			this.fishCount = fishCount;
			this.total = total;
			this.bigFish = bigFish;
		}

		public TournamentResult(string name, int fishCount, float total, float bigFish, bool player)
		{
			this.name = name;
			this.fishCount = fishCount;
			this.total = total;
			this.bigFish = bigFish;
			this.player = player;
		}
	}
}
