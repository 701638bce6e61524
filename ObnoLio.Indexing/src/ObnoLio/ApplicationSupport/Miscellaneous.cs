/*
 * Holds three installation or schema path strings, which are set once in the constructor and
 * exposed read-only. Custom ISerializable handling writes and reads each string under a fixed key,
 * and the constructor and GetObjectData must use the same key names. Renaming a key makes earlier
 * serialized data unreadable through the deserialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace ObnoLio.ApplicationSupport
{
    [Serializable]
    public class Miscellaneous:ISerializable
    {
        private string solidEdgeInstalledPath_;
        private string parasolidSchemaPath_;
        private string solidWorksInstalledPath_;

        public string SolidEdgeInstalledPath
        {
            get { return solidEdgeInstalledPath_; }
        }
        public string ParasolidSchemaPath
        {
            get { return parasolidSchemaPath_; }
        }
        public string SolidWorksInstalledPath
        {
            get { return solidWorksInstalledPath_; }
        }

        public Miscellaneous(string solidEdgeInstalledPath, string parasolidSchemaPath, string solidWorksInstalledPath)
        {
            this.solidEdgeInstalledPath_ = solidEdgeInstalledPath;
            this.parasolidSchemaPath_ = parasolidSchemaPath;
            this.solidWorksInstalledPath_ = solidWorksInstalledPath;
        }
        //constructor implemented for Serialization
        public Miscellaneous(SerializationInfo info, StreamingContext context)
        {
            // GetString fails if a key is absent, so the three names here must match those written
            // in GetObjectData.
            solidEdgeInstalledPath_ = info.GetString("SolidEdgeInstalledPath");
            parasolidSchemaPath_ = info.GetString("ParasolidSchemaPath");
            solidWorksInstalledPath_ = info.GetString("SolidWorksInstalledPath");
        }
        //implemetation of GetObjectData method
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names form the stored format and must stay in step with the
            // deserialization constructor.
            info.AddValue("SolidEdgeInstalledPath", solidEdgeInstalledPath_);
            info.AddValue("ParasolidSchemaPath", parasolidSchemaPath_);
            info.AddValue("SolidWorksInstalledPath", solidWorksInstalledPath_);

        }
    }
}
