using System;

namespace Evmera
{
    public class AgeData
    {
        private readonly int birthValue;
        private readonly ushort extraValue;

        internal AgeData(int yearOfBirth, ushort extra)
        {
            birthValue = yearOfBirth;
            extraValue = extra;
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
