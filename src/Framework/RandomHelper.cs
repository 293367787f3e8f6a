namespace Framework
{
    /// <summary>
    /// Random numbers for the Lua layer, from one generator seeded once with Seed.
    /// </summary>
    public static class RandomHelper
    {
        private static System.Random m_random;

        public static int Seed { get; private set; }

        static RandomHelper()
        {
            Seed = System.Environment.TickCount;
            m_random = new System.Random(Seed);
        }

        /// <summary>A value in [min, max).</summary>
        public static int GetInt32WithoutMax(int min, int max)
        {
            return m_random.Next(min, max);
        }

        /// <summary>A value in [min, max].</summary>
        public static int GetInt32(int min, int max)
        {
            return (int)m_random.NextInt64(min, (long)max + 1);
        }

        public static bool GetBoolean()
        {
            return m_random.Next(2) == 0;
        }

        /// <summary>A value in [0, 100).</summary>
        public static int GetPercentage()
        {
            return m_random.Next(100);
        }

        public static bool CheckPercentage(double percentage)
        {
            return m_random.NextDouble() * 100 < percentage;
        }

        /// <summary>A value in [0, 10000), the ten-thousandths scale of the buff data.</summary>
        public static int GetPercentagePow()
        {
            return m_random.Next(10000);
        }

        public static bool CheckPercentagePow(int percentage)
        {
            return GetPercentagePow() < percentage;
        }
    }
}
