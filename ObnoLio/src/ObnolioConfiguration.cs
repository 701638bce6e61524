namespace ObnoLio
{
    using System;
    using System.Collections;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    public abstract class PropertySetFactory
    {
        #region Constructors

        protected PropertySetFactory()
        {

        }
        #endregion
    }


    [Serializable]
    [DataContractAttribute(Name = "Configuration", Namespace = "http://schemas.datacontract.org/2004/07/ObnoLio")]
    [DebuggerStepThrough]
    [ServiceContract]
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [KnownType(typeof(SimilarityConfiguration))]
    public abstract class Configuration : IComparer
    {
        #region Constructors

        protected Configuration()
        {
        }
        #endregion

        #region IComparer Members

        public abstract int Compare(object x, object y);

        #endregion
    }

    public abstract class AttributeConfiguration : Configuration
    {
        #region Constructors

        protected AttributeConfiguration()
        {

        }
        #endregion
    }

    public class IndexConfiguration : AttributeConfiguration
    {
        #region Constructors

        public IndexConfiguration()
        {
        }

        #endregion

        #region IComparer Members

        public override int Compare(object x, object y)
        {
            Part fx = (Part)x;
            Part fy = (Part)y;

            int ix = fx.PartIndex;
            int iy = fy.PartIndex;

            int result = ix.CompareTo(iy);
            return result;
        }

        #endregion
    }
}
