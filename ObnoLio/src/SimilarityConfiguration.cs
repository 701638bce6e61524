using System;
using System.Runtime.Serialization;
using System.Collections;

namespace ObnoLio {
    
    
    /// <summary>
    /// A configuration which uses a comparisonSignature to sort Parts based
    /// upon Euclidean distance between a Part and the comparison Signature.
    /// </summary>
    [DataContractAttribute(Name="SimilarityConfiguration", Namespace="http://schemas.datacontract.org/2004/07/ObnoLio")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public abstract class SimilarityConfiguration : Configuration {
    
        protected Signature _compareSignature;

        protected bool _useNormalised;

        protected int[] _criteriaIndicesToUse;

        [DataMemberAttribute()]
        public Signature compareSignature {
          get {
            return this._compareSignature;
          }
          set {
            this._compareSignature = value;
          }
        }

        [DataMemberAttribute()]
        public int[] criteriaIndicesToUse {
          get {
            return this._criteriaIndicesToUse;
          }
          set {
            this._criteriaIndicesToUse = value;
          }
        }

        [DataMemberAttribute()]
        public bool useNormalised {
          get {
            return this._useNormalised;
          }
          set {
            this._useNormalised = value;
          }
        }
        
        /// <summary>
        /// Compares two Parts by the squared distance of their signatures
        /// from the comparison signature.
        /// </summary>
        /// <param name="x">A Part.</param>
        /// <param name="y">A Part.</param>
        /// <returns>An integer value where a negative value indicates that x
        /// sorts ahead of y in a list. A zero value indicates that y is
        /// identical to x. A positive value indicates that y sorts behind x.
        /// </returns>
        public override int Compare(object x, object y) {
          Part partX = (Part)x;
          Part partY = (Part)y;

          Signature signatureX = partX.Signature;
          Signature signatureY = partY.Signature;

          double signatureXDist = CalculateDistanceSquaredBetween(_compareSignature, signatureX);
          double signatureYDist = CalculateDistanceSquaredBetween(_compareSignature, signatureY);

          int result = signatureXDist.CompareTo(signatureYDist);

          return result;
        }
        
        /// <summary>
        /// Calculates the squared euclidean distance between the data in
        /// two signatures over the criteria in use.
        /// </summary>
        /// <param name="sigX">Part signature.</param>
        /// <param name="sigY">Part signature.</param>
        /// <returns>The squared distance between the two signatures.</returns>
        public virtual double CalculateDistanceSquaredBetween(Signature sigX, Signature sigY) {          
          int partProbeDescriptorSize = _criteriaIndicesToUse.Length;
          double retDist = 0.0f;

          double[] descriptorX;
          double[] descriptorY;

          if (_useNormalised)
          {   
            descriptorX = sigX.criteriaValuesNormalised;
            descriptorY = sigY.criteriaValuesNormalised;
          }
          else
          {
            descriptorX = sigX.criteriaValues;
            descriptorY = sigY.criteriaValues;
          }

          for (int i=0; i < partProbeDescriptorSize; i++)
          {
            int criteriaIndex = _criteriaIndicesToUse[i];

            double xValue = descriptorX[criteriaIndex];
            double yValue = descriptorY[criteriaIndex];

            double yValueMinusxValue = yValue - xValue;

            retDist += (yValueMinusxValue)*(yValueMinusxValue);
          }

          return retDist;
        }

        /// <summary>
        /// Calculates the euclidean distance between the data in the
        /// comparisonSignature and the signature for the specified Part.
        /// </summary>
        /// <param name="partX">A Part.</param>
        /// <returns>The distance between the comparisonSignature and
        /// the signature for the Part.</returns>
        public double CalculateDistanceTo(Part partX) {
          Signature sigX = partX.Signature;
          Signature sigY = _compareSignature;
          return CalculateDistanceBetween(sigX, sigY);
        }
        
        /// <summary>
        /// Calculates the euclidean distance between the data in the
        /// signature for two Parts.
        /// </summary>
        /// <param name="partX">A Part.</param>
        /// <param name="partY">A Part.</param>
        /// <returns>The distance between the signatures for the two Parts.</returns>
        public double CalculateDistanceBetween(Part partX, Part partY) {
          Signature sigX = partX.Signature;
          Signature sigY = partY.Signature;
          return CalculateDistanceBetween(sigX, sigY);
        }
        
        /// <summary>
        /// Calculates the euclidean distance between the data in the
        /// signatureX and signatureY.
        /// </summary>
        /// <param name="sigX">Part signature.</param>
        /// <param name="sigY">Part signature.</param>
        /// <returns>The distance between the signatures for the two Parts.</returns>
        public double CalculateDistanceBetween(Signature sigX, Signature sigY) {
          double distSquared = CalculateDistanceSquaredBetween(sigX, sigY);
          double retDist = Math.Sqrt(distSquared);
          return retDist;
        }
        
        /// <summary>
        /// Calculates the euclidean distance between signatureX and
        /// the signature for the specified Part.
        /// </summary>
        /// <param name="sigX">Part signature</param>
        /// <param name="partY">A Part.</param>
        /// <returns>The distance between the signatures for the two Parts.</returns>
        public double CalculateDistanceBetween(Signature sigX, Part partY) {
          Signature sigY = partY.Signature;
          return CalculateDistanceBetween(sigX, sigY);
        }
        
        /// <summary>
        /// Calculates the average signature formed by each of the signatures in partsToAverage.
        /// </summary>
        /// <param name="partsToAverage">A list of Part object.</param>
        /// <returns>The average signature from all Part signatures in the list</returns>
        public Signature CalculateAverageSignatureFromParts(ArrayList partsToAverage) {
          ArrayList signaturesToAverage = new ArrayList();

          for (int i=0; i < partsToAverage.Count; i++)
          {
            Part currPart = (Part)partsToAverage[i];
            Signature currSig = currPart.Signature;
            signaturesToAverage.Add(currSig);
          }

          return CalculateAverageSignatureFromSignatures(signaturesToAverage);
        }

        public abstract Signature CalculateAverageSignatureFromSignatures(ArrayList signaturesToAverage);


        protected void CalculateAverageFromSignatures(ArrayList signaturesToAverage,
                                                    out double[] average,
                                                    out double[] averageNormalised)
        {
          if (signaturesToAverage.Count == 0)
          {
            average = new double[0];
            averageNormalised = new double[0];
            return;
          }

          Signature sigFirst = (Signature)signaturesToAverage[0];
          int maxCriteriaRange = sigFirst.criteriaValues.Length;

          average = new double[maxCriteriaRange];
          averageNormalised = new double[maxCriteriaRange];
          
          for (int i=0; i < signaturesToAverage.Count; i++)
          {
            Signature sig;
            sig = (Signature)(signaturesToAverage[i]);
            double[] sigValues = sig.criteriaValues;
            double[] sigValuesNormalised = sig.criteriaValuesNormalised;

            for (int j=0; j < maxCriteriaRange; j++)
            {
              average[j] += sigValues[j];
              averageNormalised[j] += sigValuesNormalised[j];
            }
          }

          for (int index=0; index < maxCriteriaRange; index++)
          {
            average[index] /= signaturesToAverage.Count;
            averageNormalised[index] /= signaturesToAverage.Count;
          }
        }
    }
}

namespace ObnoLio {
    
    
    /// <summary>
    /// A similarity configuration for which the average signature method is able to 
    /// be described soley by the criteria values.
    /// </summary>
    [SerializableAttribute()]
    [DataContractAttribute()]
    [KnownTypeAttribute(typeof(Part))]
    [KnownTypeAttribute(typeof(ArrayList))]
    public abstract class SimilarityConfigurationBSig : SimilarityConfiguration {
        
        /// <summary>
        /// Calculates the average signature formed by each of the signatures in signaturesToAverage.
        /// </summary>
        /// <param name="signaturesToAverage">A list of Signature objects.</param>
        /// <returns>The average signature from all signatures in the list</returns>
        public override Signature CalculateAverageSignatureFromSignatures(ArrayList signaturesToAverage) {
          double[] average;
          double[] averageNormalised;
          CalculateAverageFromSignatures(signaturesToAverage, out average, out averageNormalised);

          if (average.Length == 0)
          {
            return new BasicSignature();
          }

          return new BasicSignature(average, averageNormalised);
        }
    }


}
