using System;

namespace Evmera
{
    public class AgeData
    {
        private readonly int birthValue;
        private readonly ushort extraValue;

        internal AgeData(int value1, ushort value2)
        {
            birthValue = value1;
            extraValue = value2;
        }

        /// <summary>
        /// The stored int is the year of birth itself.
        /// </summary>
        public int GetYearOfBirth()
        {
            return birthValue;
        }
    }
}
