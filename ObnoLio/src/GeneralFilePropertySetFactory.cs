/*
 * Reads a file's document properties through DSOFile's OleDocumentPropertiesClass and returns them
 * as a PropertySet of display name to string value. CreatePropertySet opens the file and copies
 * the summary properties that pass CheckIfValidToAdd. It then appends the custom properties. Each
 * group sits in its own try block, so a failure in one keeps what was gathered before it. If the
 * file cannot be opened, the caller gets an empty set rather than an exception.
 * IsIgnoredPropertyToIndex names, ignoring case, the properties that are not meant for indexing.
 */
using System;
using System.IO;
using DSOFile;

namespace ObnoLio
{
  [Serializable]
  public class GeneralFilePropertySetFactory : PropertySetFactory
  {
    public PropertySet CreatePropertySet(FileInfo fileInfo)
    {
      // Created before any file access, so every failure path still has a set to return; it stays
      // empty when the file can't be opened.
      PropertySet propertySet = new PropertySet();

      try
      {
        OleDocumentPropertiesClass filePropertiesObj = new OleDocumentPropertiesClass();
        // If Open throws, control jumps to the outer catch, Close is skipped, and the empty set is
        // returned.
        filePropertiesObj.Open(fileInfo.FullName, true, dsoFileOpenOptions.dsoOptionUseMBCStringsForNewSets);

        // One try covers every summary read: the first property that throws ends the block, but
        // entries already added stay and custom properties are still attempted.
        try
        {
          // Values rejected by CheckIfValidToAdd produce no entry, so empty strings and zero
          // counts leave no blank or "0" rows.
          if (CheckIfValidToAdd(filePropertiesObj.Name))
            propertySet.Add("File Name", filePropertiesObj.Name);
          if (CheckIfValidToAdd(filePropertiesObj.Path))
             propertySet.Add("Directory", filePropertiesObj.Path);

          SummaryProperties summaryProperties = filePropertiesObj.SummaryProperties;

          if (CheckIfValidToAdd(summaryProperties.Title))
            propertySet.Add("Title", summaryProperties.Title);
          if (CheckIfValidToAdd(summaryProperties.Author))
            propertySet.Add("Author", summaryProperties.Author);
          if (CheckIfValidToAdd(summaryProperties.Subject))
            propertySet.Add("Subject", summaryProperties.Subject);
          if (CheckIfValidToAdd(summaryProperties.Company))
            propertySet.Add("Company", summaryProperties.Company);
          if (CheckIfValidToAdd(summaryProperties.Comments))
            propertySet.Add("Comments", summaryProperties.Comments);
          if (CheckIfValidToAdd(summaryProperties.ApplicationName))
            propertySet.Add("Application", summaryProperties.ApplicationName);
          if (CheckIfValidToAdd(summaryProperties.Version))
            propertySet.Add("Version", summaryProperties.Version);
          if (CheckIfValidToAdd(summaryProperties.Category))
            propertySet.Add("Category", summaryProperties.Category);
          if (CheckIfValidToAdd(summaryProperties.Keywords))
            propertySet.Add("Keywords", summaryProperties.Keywords);
          if (CheckIfValidToAdd(summaryProperties.Manager))
            propertySet.Add("Manager", summaryProperties.Manager);
          if (CheckIfValidToAdd(summaryProperties.LastSavedBy))
            propertySet.Add("Last Author", summaryProperties.LastSavedBy);
          // The check runs on the unconverted value before ToString, so a boxed int 0 is dropped
          // rather than stored as "0".
          if (CheckIfValidToAdd(summaryProperties.WordCount))
            propertySet.Add("Word Count", summaryProperties.WordCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.PageCount))
            propertySet.Add("Page Count", summaryProperties.PageCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.ApplicationName))
            propertySet.Add("Application", summaryProperties.ApplicationName);
          if (CheckIfValidToAdd(summaryProperties.ParagraphCount))
            propertySet.Add("Paragraph Count", summaryProperties.ParagraphCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.LineCount))
            propertySet.Add("Line Count", summaryProperties.LineCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.CharacterCount))
            propertySet.Add("Character Count", summaryProperties.CharacterCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.CharacterCountWithSpaces))
            propertySet.Add("Character Count (w/spaces)", summaryProperties.CharacterCountWithSpaces.ToString());
          if (CheckIfValidToAdd(summaryProperties.ByteCount))
            propertySet.Add("Byte Count", summaryProperties.ByteCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.PresentationFormat))
            propertySet.Add("Presentation Format", summaryProperties.PresentationFormat);
          if (CheckIfValidToAdd(summaryProperties.SlideCount))
            propertySet.Add("Slide Count", summaryProperties.SlideCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.NoteCount))
            propertySet.Add("Note Count", summaryProperties.NoteCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.HiddenSlideCount))
            propertySet.Add("Hidden Slides", summaryProperties.HiddenSlideCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.MultimediaClipCount))
            propertySet.Add("Multimedia Clips", summaryProperties.MultimediaClipCount.ToString());
          if (CheckIfValidToAdd(summaryProperties.DateCreated))
            propertySet.Add("Date Created", summaryProperties.DateCreated.ToString());
          if (CheckIfValidToAdd(summaryProperties.DateLastPrinted))
            propertySet.Add("Date Last Printed", summaryProperties.DateLastPrinted.ToString());
          if (CheckIfValidToAdd(summaryProperties.DateLastSaved))
            propertySet.Add("Date Last Saved", summaryProperties.DateLastSaved.ToString());
          if (CheckIfValidToAdd(summaryProperties.TotalEditTime))
            propertySet.Add("Editing Time (mins)", summaryProperties.TotalEditTime.ToString());
          if (CheckIfValidToAdd(summaryProperties.Template))
            propertySet.Add("Template", summaryProperties.Template);
          if (CheckIfValidToAdd(summaryProperties.RevisionNumber))
            propertySet.Add("Revision", summaryProperties.RevisionNumber);
          if (CheckIfValidToAdd(summaryProperties.SharedDocument))
            propertySet.Add("IsShared", summaryProperties.SharedDocument.ToString());
        }
        catch
        {
          // Could not read some of the basic properties.
        }

        // A separate try, so an error reading custom properties cannot cost the summary entries
        // already collected.
        try
        {
          CustomProperties customProperties = filePropertiesObj.CustomProperties;

          for (int i = 0; i < customProperties.Count; i++)
          {
            string propertyName = customProperties[i].Name;

            // Both sides are lowered first, so "Unit_Of_Measure" is skipped just like
            // "unit_of_measure".
            if ((propertyName.ToLower() != "custom name field") && (propertyName.ToLower() != "unit_of_measure"))
            {
              // The direct cast throws InvalidCastException for a non-string value, which ends the
              // loop and keeps earlier custom entries. No CheckIfValidToAdd filter applies here,
              // so empty values are kept.
              propertySet.Add(propertyName, (string)customProperties[i].Value);
            }
          }
        }
        catch
        {
          // Could not read custom properties
        }

        // Reached whenever Open succeeded, because both inner blocks swallow their own exceptions.
        filePropertiesObj.Close(false);
      }
      catch
      {
        // could not read file...
      }

      return propertySet;
    }

    /// <summary>
    /// Lowers both sides before each comparison: "date created" and "Date Created" both return
    /// true, while "Title" returns false. The list holds counts, dates and similar figures, plus
    /// the two custom names that CreatePropertySet skips.
    /// </summary>
    private bool IsIgnoredPropertyToIndex(string propertyName)
    {
      if ((propertyName.ToLower() == "Version".ToLower())
           || (propertyName.ToLower() == "Category".ToLower())
           || (propertyName.ToLower() == "Word Count".ToLower())
           || (propertyName.ToLower() == "Page Count".ToLower())
           || (propertyName.ToLower() == "Paragraph Count".ToLower())
           || (propertyName.ToLower() == "Line Count".ToLower())
           || (propertyName.ToLower() == "Character Count".ToLower())
           || (propertyName.ToLower() == "Character Count (w/spaces)".ToLower())
           || (propertyName.ToLower() == "Byte Count".ToLower())
           || (propertyName.ToLower() == "Slide Count".ToLower())
           || (propertyName.ToLower() == "Note Count".ToLower())
           || (propertyName.ToLower() == "Hidden Slides".ToLower())
           || (propertyName.ToLower() == "Date Created".ToLower())
           || (propertyName.ToLower() == "Date Last Printed".ToLower())
           || (propertyName.ToLower() == "Date Last Saved".ToLower())
           || (propertyName.ToLower() == "Editing Time (mins)".ToLower())
           || (propertyName.ToLower() == "Revision".ToLower())
           || (propertyName.ToLower() == "IsShared".ToLower())
           || (propertyName.ToLower() == "custom name field".ToLower())
           || (propertyName.ToLower() == "unit_of_measure".ToLower()))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Rejects null. Rejects a string that is exactly "", "0" or "0.0", so "0.00" or " " still
    /// pass. Rejects a boxed int or float equal to zero. Type tests use exact GetType equality, so
    /// any other type, such as a double or DateTime, passes whatever its value. An exception during
    /// the checks also gives false.
    /// </summary>
    private bool CheckIfValidToAdd(object objValue)
    {
      bool valid = true;

      try
      {
        if (objValue != null)
        {
          if (objValue.GetType() == typeof(string))
          {
            string strValue = objValue as string;

            if (strValue == null)
              valid = false;
            else if (strValue == "")
              valid = false;
            else if (strValue == "0")
              valid = false;
            else if (strValue == "0.0")
              valid = false;
          }

          if (valid && objValue.GetType() == typeof(int))
          {
            int intValue = (int)objValue;

            if (intValue == 0)
              valid = false;
          }

          if (valid && objValue.GetType() == typeof(float))
          {
            float floatValue = (float)objValue;

            if (floatValue == 0)
              valid = false;
          }
        }
        else
          valid = false;
      }
      catch
      {
        valid = false;
      }

      return valid;
    }
  }
}
