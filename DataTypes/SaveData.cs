/*
 * Holds saved totals, per-dancer stats and a ten-entry high-score table, and the constructor fills
 * each object slot so none starts null.
 */
namespace DataTypes
{
    public class SaveData
    {
        public int totalRained;
        public HighScore[] highScores = new HighScore[10];
        public DancerStats[] dancerStats = new DancerStats[4];
        public int[] billsRained = new int[6];


        public SaveData()
        {
            for (int i = 0; i < dancerStats.Length; i++)
            {
                dancerStats[i] = new DancerStats();
            }

            for (int i = 0; i < highScores.Length; i++)
            {
                highScores[i] = new HighScore();
                // Seeds placeholder scores that fall by 400 per rank, from 5000 at index 0 to 1400
                // at index 9, so the table starts sorted.
                highScores[i].highScore = 1000 + (10-i) * 400;
                highScores[i].playerName = "CPU";
            }
        }
     
    }

    public class DancerStats
    {           
        public int totalRained;
        public int views;

    }

    public class HighScore
    {
        public int highScoreDanerIndex;       
        public int highScore;
        public string playerName;
    }
}
