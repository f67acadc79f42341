using Galtarix.Eclipse.DataContract;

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

        public RoleType RoleType { get; private set; }

        /// <summary>
        /// Whether pages may be moved in the viewers: every role but the viewer, which only looks.
        /// </summary>
        public bool ViewersMove
        {
            get { return RoleType != RoleType.Viewer; }
        }
    }
}
