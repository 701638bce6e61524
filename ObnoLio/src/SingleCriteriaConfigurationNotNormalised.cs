/*
 * Orders Parts by one raw, non-normalised criteria value chosen at construction and measures how
 * far two Parts differ on that value.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio
{
  [Serializable, DataContractAttribute]
  public class SingleCriteriaConfigurationNotNormalised : AttributeConfiguration
  {
    private uint criteriaIndex;
    
    public SingleCriteriaConfigurationNotNormalised(uint inCriteriaIndex)
    {
      criteriaIndex = inCriteriaIndex;
    }

    public override int Compare(object x, object y)
    {
      Part partX = (Part)x;
      Part partY = (Part)y;

      Signature signatureX = partX.Signature;
      Signature signatureY = partY.Signature;

      double signatureXValue = signatureX.criteriaValues[criteriaIndex];    
      double signatureYValue = signatureY.criteriaValues[criteriaIndex];

      // Compares y to x, giving descending order: x=2 and y=5 give 5.CompareTo(2)=1, so the Part
      // with 5 sorts first.
      int result = signatureYValue.CompareTo(signatureXValue);

      return result;
    }

    public double ProportionalDifference(Part aPart, Part bPart)
    {
      double aValue = aPart.Signature.criteriaValues[criteriaIndex];
      double bValue = bPart.Signature.criteriaValues[criteriaIndex];

      // Relative change measured against a: a=4, b=5 gives |1/4| = 0.25, and b=3 also gives 0.25.
      double ratio = Math.Abs((bValue - aValue) / aValue);

      return ratio;
    }
  }
}
