/*
 * Turns collections of importer options, action options and output options into lazy sequences of
 * binding wrappers for the property editors. Each method is an iterator, so nothing is read or
 * wrapped until the result is enumerated. Every new enumeration creates fresh wrapper objects
 * around the same options. For importer and action options, the wrapper kind depends on how many
 * entries DefaultValues has.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PubSentinelUI.Pages;

namespace PubSentinelUI.Helpers {
    public class TypeHelper {
        // Itterate across importer options
        public static IEnumerable<IDependencyPropertyInfo> GetDependencyImporterData(ObservableCollection<ImporterOption> element) {
            // More than one entry selects the enum wrapper, while a null array or a single entry
            // selects the plain wrapper.
            foreach (ImporterOption option in element) {
                if (option.DefaultValues != null && option.DefaultValues.Length > 1) {
                    yield return new ImporterEnumDependencyPropertyInfo(option);
                }
                else {
                    yield return new ImporterDependencyPropertyInfo(option);
                }
            }
        }

        // Itterate across action options
        public static IEnumerable<IDependencyPropertyInfo> GetDependencyActionData(ObservableCollection<ActionOption> element) {
            // ActionOption fills DefaultValues only for ENUM options, by splitting the options
            // text on ';'. "A;B" gives two entries and the enum wrapper, while "A" gives one entry
            // and the plain wrapper.
            foreach (ActionOption option in element) {
                if (option.DefaultValues != null && option.DefaultValues.Length > 1) {
                    yield return new ActionEnumDependencyPropertyInfo(option);
                }
                else {
                    yield return new ActionDependencyPropertyInfo(option);
                }
            }
        }

        /// <summary>
        /// Itterates across action options and returns the options that apply to the selected output format.
        /// </summary>
        public static IEnumerable<IDependencyPropertyInfo> GetDependencyActionDataByGroup(ObservableCollection<ActionOption> element, OutputCadType selectedFormat) 
        {
            foreach (ActionOption option in element) {
                // Kept options have a blank group, a group equal to the text of selectedFormat, or
                // the group General, and both comparisons are case-sensitive.
                if (string.IsNullOrWhiteSpace(option.Group) || selectedFormat.ToString().Equals(option.Group) || option.Group.Equals("General")) {
                    string optName = option.Name.ToUpperInvariant();
                    // These four names are dropped whatever their case, because the name is
                    // upper-cased before comparing.
                    if (optName.Equals("CONVERTTOPDF") || optName.Equals("CONVERTTOPRC") || optName.Equals("CONVERTTOSTEP") || optName.Equals("CUSTOMPATH")) {
                        continue;
                    }

                    if (option.DefaultValues != null && option.DefaultValues.Length > 1) {
                        yield return new ActionEnumDependencyPropertyInfo(option);
                    }
                    else {
                        yield return new ActionDependencyPropertyInfo(option);
                    }
                }
            }
        }

        public static IEnumerable<IDependencyOutputInfo> GetDependencyOutputData(OutputOptions element) {
            // Wrappers come out in a fixed order: image options, then assembly, parts, layer and
            // PMI list options, then mesh options, then custom CAD options.
            foreach (Pages.OutputImageOption imgOption in element.ImageOptionsList) {
                yield return new OutputImageDependencyInfo(imgOption);
            }

            foreach (Pages.OutputListOption assemblyOption in element.AssemblyOptionsList) {
                yield return new OutputDataDependencyInfo(assemblyOption);
            }

            foreach (Pages.OutputListOption partsOption in element.PartsOptionsList) {
                yield return new OutputDataDependencyInfo(partsOption);
            }

            foreach (Pages.OutputListOption layerOption in element.LayersOptionsList) {
                yield return new OutputDataDependencyInfo(layerOption);
            }

            foreach (Pages.OutputListOption pmiOption in element.PmiOptionsList) {
                yield return new OutputDataDependencyInfo(pmiOption);
            }

            foreach (Pages.MeshOutputData meshOption in element.MeshOptionsList) {
                yield return new OutputMeshDependencyInfo(meshOption);
            }

            foreach (Pages.CadOutputData cadOption in element.CustomCadOptionsList) {
                yield return new OutputCadDependencyInfo(cadOption);
            }
        }
    }
}
