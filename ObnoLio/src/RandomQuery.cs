using System;

namespace ObnoLio
{
    /// <summary>
    /// Shuffles a shape store's parts; the same seed gives the same order.
    /// </summary>
    [Serializable]
    public class RandomQuery
    {
        private int seed;

        public RandomQuery(int inSeed)
        {
            seed = inSeed;
        }

        public int Seed
        {
            get { return seed; }
        }
    }
}
