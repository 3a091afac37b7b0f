/*
 * Defines an immutable record of a user's connection ID, name and registration flag, plus a global
 * property that stores that record.
 */
using System;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class UserInformation
    {
        private Guid connectionID_ = Guid.Empty;
        private string userName_ = null;
        private bool userRegistered_ = false;

        public UserInformation(Guid connectionID, string userName, bool userRegistered)
        {
            connectionID_ = connectionID;
            userName_ = userName;
            userRegistered_ = userRegistered;
        }

        public Guid ConnectionID
        {
            get { return connectionID_; }
        }

        public string Name
        {
            get { return userName_; }
        }

        public bool UserRegistered
        {
            get { return userRegistered_; }
        }
    }

    internal class UserInfoProperty : GlobalProperty<UserInformation>
    {
        protected override UserInformation ConvertValue(object value)
        {
            // Assigning null or DBNull stores a placeholder record with Guid.Empty, an empty name
            // and false rather than null. Any other value is cast to UserInformation.
            if (ReferenceEquals(value, null) ||
                ReferenceEquals(value, DBNull.Value)) return new UserInformation(Guid.Empty, string.Empty, false);
            return (UserInformation)value;
        }
    }
}
