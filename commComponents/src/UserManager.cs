using System.Collections.Generic;
using System.Linq;
using System.Text;
using commComponents.Resources;

namespace commComponents
{
    /// <summary>Checks a user's name against the project's other users.</summary>
    internal static class UserManager
    {
        /// <summary>A name must not be blank nor taken by another user; <paramref name="message"/> says why it is refused.</summary>
        internal static bool IsValidName(UserObj currentUser, IEnumerable<UserObj> users, out string message)
        {
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrWhiteSpace(currentUser.name))
                sb.AppendLine(strings.User_Empty_Name);
            else if (users.Any(u => u != currentUser && u.name == currentUser.name))
                sb.AppendLine(strings.DuplicatedUsernameMessage);
            message = sb.ToString();
            return message.Length == 0;
        }
    }
}
