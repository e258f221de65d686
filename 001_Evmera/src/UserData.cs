/*
 * Holds a user's age group, gender and year of birth from construction, plus consent strings and a
 * GDPR flag copied in later from native IAB data. IsValid rejects incomplete data, IsTheSame
 * compares two instances field by field, and GetModel turns one into a string dictionary. IsChild
 * takes the GDPR premises singleton's under-age flag when that singleton exists and otherwise
 * falls back to the age group.
 */
using System;
using System.Collections.Generic;
using Evmera.Native;
using Evmera.TCF2.Core;
using Evmera.Utility;

namespace Evmera
{
    public class UserData
    {
        private const string MissingAgeSegmentMessage = "MelleRex failed to initialize due to missed AgeSegment";
        private const string MissingGenderMessage = "MelleRex failed to initialize due to missed Gender";
        private const string MissingUserDataMessage = "MelleRex failed to initialize due to missed UserData. UserData is required.";

        /// <summary>
        /// yearOfBirth defaults to 0, and nothing here checks that it is a plausible year.
        /// </summary>
        public UserData(AgeSegment userAgeGroup, Gender usersGender, int yearOfBirth = 0)
        {
            UserAgeGroup = userAgeGroup;
            UsersGender = usersGender;
            YearOfBirth = yearOfBirth;
        }

        /// <summary>
        /// Because it may read the singleton, the value can change after construction, which is why
        /// IsTheSame compares it separately from UserAgeGroup.
        /// </summary>
        public bool IsChild
        {
            get
            {
                if (Singleton<GDPRPremises>.I != null)
                {
                    return Singleton<GDPRPremises>.I.IsUnderAge;
                }

                return UserAgeGroup == AgeSegment.Child;
            }
        }

        public string ConsentString { get; private set; }

        public int GDPR { get; private set; }

        public string USPrivacyString { get; private set; }

        public AgeSegment UserAgeGroup { get; private set; }

        public Gender UsersGender { get; private set; }

        public int YearOfBirth { get; private set; }

        /// <summary>
        /// Both arguments must be non-null, since their members are read directly. Two null consent
        /// strings or two null privacy strings compare as equal.
        /// </summary>
        public static bool IsTheSame(UserData source, UserData comparator)
        {
            return comparator.USPrivacyString == source.USPrivacyString && comparator.UsersGender == source.UsersGender
                && comparator.GDPR == source.GDPR && comparator.YearOfBirth == source.YearOfBirth
                && comparator.UserAgeGroup == source.UserAgeGroup && comparator.IsChild == source.IsChild
                && string.Equals(comparator.ConsentString, source.ConsentString);
        }

        /// <summary>
        /// A null instance, or one whose gender or age group is still Undefined, is rejected with
        /// the message of what is missing.
        /// </summary>
        public static bool IsValid(UserData userData)
        {
            if (userData == null)
            {
                UnityEngine.Debug.LogError(MissingUserDataMessage);
                return false;
            }

            if (userData.UsersGender == Gender.Undefined)
            {
                UnityEngine.Debug.LogError(MissingGenderMessage);
                return false;
            }

            if (userData.UserAgeGroup == AgeSegment.Undefined)
            {
                UnityEngine.Debug.LogError(MissingAgeSegmentMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overwrites all three consent fields with whatever iabData holds, including empty or null
        /// values.
        /// </summary>
        internal void UpdateIABData(NativeIABData iabData)
        {
            ConsentString = iabData.ConsentString;
            USPrivacyString = iabData.UsPrivacyString;
            GDPR = iabData.GdprApplies;
        }

        /// <summary>
        /// Enums are written as their integer values and IsChild as True or False; data must not be
        /// null.
        /// </summary>
        public static Dictionary<string, string> GetModel(UserData data)
        {
            return new Dictionary<string, string>()
            {
                { "YoB", data.YearOfBirth.ToString() },
                { "Gender", ((int)data.UsersGender).ToString() },
                { "User age group", ((int)data.UserAgeGroup).ToString() },
                { "Is child", data.IsChild.ToString() }
            };
        }
    }
}
