using System;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// What a user of a role may do in the application.
    /// </summary>
    public class AppRole
    {
        public AppRole(RoleType roleType)
        {
            RoleType = roleType;
        }

        /// <summary>
        /// The command line switch that names a role, as in /role=ScanOperator.
        /// </summary>
        public const string RoleArgument = "/role=";

        public RoleType RoleType { get; private set; }

        /// <summary>
        /// The role named by a /role= switch among the arguments (any case), or OBSOLETE_VALUE
        /// when none names one.
        /// </summary>
        public static RoleType GetRoleTypeByArgument(string[] args)
        {
            foreach (string arg in args)
            {
                RoleType roleType;
                if (arg.StartsWith(RoleArgument, StringComparison.OrdinalIgnoreCase)
                    && Enum.TryParse(arg.Substring(RoleArgument.Length).Trim(), true, out roleType)
                    && Enum.IsDefined(typeof(RoleType), roleType))
                    return roleType;
            }
            return RoleType.OBSOLETE_VALUE;
        }

        public static string GetRoleName(RoleType roleType)
        {
            return roleType.ToString();
        }

        /// <summary>
        /// Whether pages may be moved in the viewers: every role but the viewer, which only looks.
        /// </summary>
        public bool ViewersMove
        {
            get { return RoleType != RoleType.Viewer; }
        }
    }
}
