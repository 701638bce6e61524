using System;

namespace ObnoLio
{
    /// <summary>
    /// Base of the part factories. Marshalled by reference, so a factory created in another
    /// application domain builds its parts there.
    /// </summary>
    [Serializable]
    public abstract class PartFactory : MarshalByRefObject
    {
        protected PartFactory()
        {
        }
    }
}
