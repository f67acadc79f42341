using System;

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// The saved value of a controller: what a job keeps of a scan setting, and what an image
    /// correction keeps so that it can be undone.
    /// </summary>
    [Serializable]
    public abstract class ControllerState
    {
    }
}
