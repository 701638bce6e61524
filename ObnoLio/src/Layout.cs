using System.Collections;

namespace ObnoLio
{
    /// <summary>
    /// The parts of a query result in the order they are laid out.
    /// </summary>
    public abstract class Layout
    {
        protected ArrayList orderedPartsList = new ArrayList();

        public ArrayList OrderedPartsList
        {
            get { return orderedPartsList; }
        }
    }
}
