/*
 * Lets the user edit a ConvSettings object on two tabs: importer options, and a list of output
 * definitions grouped by output type. A combo box of output type names picks which editor panel is
 * shown and whether an Add or Update button appears; its selected index is cast straight to
 * OutputType. AddOutput reads the visible panel's controls into a new option object and appends it
 * to the matching list in OutputOptions. Update removes the selected entry and then calls
 * AddOutput, and each delete handler removes one entry. After every change, listOutput is rebuilt
 * from OutputOptions through TypeHelper, and m_isInitialize stops text pushes while the
 * constructor runs.
 */
namespace PubSentinelUI.Pages
{
  #region using
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Windows.Input;

  using PubSentinelUI.Assets;
  using PubSentinelUI.Helpers;

  using DialogResult = System.Windows.Forms.DialogResult;
  using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
  using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

  #endregion

  /// <summary>
  /// Interaction logic for JobConvAction.xaml
  /// </summary>
  public partial class JobConvAction
  {

    #region Fields

    /// <summary>
    /// Shared routed command. The constructor binds it to AddCustomOutput_Executed and
    /// AddCustomOutput_CanExecute, so any control in the page that invokes it adds the output
    /// described by the visible editor panel. It is enabled only while that panel's folder text box
    /// has no validation error.
    /// </summary>
    private static readonly RoutedUICommand m_addCustomOutput =
        new RoutedUICommand("Add custom output", "AddCustomOutput", typeof(JobConvAction));

    /// <summary>
    /// The settings being edited. The constructor replaces a null argument with a new ConvSettings,
    /// so this is not null after construction, and the add, update and delete handlers change its
    /// OutputOptions lists in place.
    /// </summary>
    private ConvSettings m_pageSettings;

    /// <summary>
    /// Starts at its default, ImporterOptions (0), so the constructor's call to UpdateTabsStyles
    /// shows the importer tab first.
    /// </summary>
    private ConversionPanelType m_selectedPanel;

    /// <summary>
    /// Style for the tab that is not selected, loaded once from resources in the constructor;
    /// UpdateTabsStyles swaps it with the selected style.
    /// </summary>
    private Style m_tabNormalStyle;

    private Style m_tabSelectedStyle;

    /// <summary>
    /// True while the constructor runs, so TextBox_TextChanged ignores text changes raised while
    /// XAML loads and the controls are filled. It is cleared at the end of the constructor and
    /// again on Loaded.
    /// </summary>
    private bool m_isInitialize;

    /// <summary>
    /// Display names for the output types. Values is the item source of outputTypeCombobox, and the
    /// combo's SelectedIndex is cast to OutputType, so the order of entries must match the enum's
    /// numeric values. For example, index 0 gives (OutputType)0, which must be Assembly.
    /// ListBoxOutputSelectionChanged also selects combo items by these names. The constructor
    /// appends Custom last, and only when CAD converters are shown.
    /// </summary>
    private readonly Dictionary<OutputType, string> outputTypeDict =
        new Dictionary<OutputType, string>
          {
            { OutputType.Assembly, "Assembly" },
            { OutputType.Image, "Image" },
            { OutputType.Layers, "Layers"},
            { OutputType.Mesh, "Mesh" },
            { OutputType.Part, "Part List" },
            { OutputType.PMI, "PMI" }
          };

    #endregion

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="JobConvAction"/> class.
    /// </summary>
    /// <param name="convSettings">
    /// The conv settings.
    /// </param>
    /// <param name="pluginsData">
    /// The plugins Data.
    /// </param>
    /// <param name="isUpdate">
    /// The is Update.
    /// </param>
    /// <param name="helpControl">
    /// The help Control.
    /// </param>
    public JobConvAction(ConvSettings convSettings, string pluginsData, bool isUpdate, IHelpControl helpControl)
      : base(helpControl)
    {
      // Set before InitializeComponent, because loading the XAML and setting item sources can
      // raise TextChanged before the bindings are ready.
      m_isInitialize = true;
      this.CommandBindings.Add(new CommandBinding(AddCustomOutput, AddCustomOutput_Executed, AddCustomOutput_CanExecute));
      // A non-null argument is used as is, so the caller's object receives every edit made on this
      // page.
      this.m_pageSettings = convSettings ?? new ConvSettings();

      // Missing output options are built from the pluginsData string; everything below reads
      // OutputOptions, so it must not be null past this point.
      if (this.m_pageSettings.OutputOptions == null)
      {
        this.m_pageSettings.OutputOptions = new OutputOptions(pluginsData);
      }
      this.m_pageSettings.IsApplied = true;

      // Creates the named controls; every statement after this one uses them, so it cannot move
      // earlier.
      this.InitializeComponent();
      // Runs before the combo's ItemsSource is assigned, so the CAD entry is included. Being
      // appended last, it takes the last index.
      if (this.m_pageSettings.OutputOptions.ShowCadConverters)
      {
        this.outputTypeDict.Add(OutputType.Custom, "CAD Format");
      }
      m_impOptionPanel.DataContext = this.m_pageSettings.ImporterOptions;
      // The properties list is bound to wrapper objects built from the importer option list, not
      // to the list itself; Reset_Defaults rebuilds these wrappers.
      listProperties.DataContext = TypeHelper.GetDependencyImporterData(this.m_pageSettings.ImporterOptions.ImporterOptionsList);

      // The output list shows wrapper objects built from every OutputOptions list. It is rebuilt
      // after each add, update or delete rather than updated in place.
      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);

      // Each format combo lists every value of its enum; AddOutput unboxes SelectedItem back to
      // that enum.
      imgTypeCombobox.ItemsSource = Enum.GetValues(typeof(OutputFormatImageType));
      outputTypeCombobox.ItemsSource = this.outputTypeDict.Values;
      cadFormatCombobox.ItemsSource = Enum.GetValues(typeof(OutputCadType));
      partsListCombobox.ItemsSource = Enum.GetValues(typeof(OutputFormatType));
      assemblyListCombobox.ItemsSource = Enum.GetValues(typeof(OutputFormatType));
      layerListCombobox.ItemsSource = Enum.GetValues(typeof(OutputFormatType));
      pmiListCombobox.ItemsSource = Enum.GetValues(typeof(OutputFormatType));
      // FindResource throws if a style key is missing, which would abort construction.
      m_tabNormalStyle = (Style)FindResource("Level4Navigation");
      m_tabSelectedStyle = (Style)FindResource("Level4NavigationSelected");
      // Shows the importer panel, because m_selectedPanel still has its default value.
      UpdateTabsStyles();

      // Turns the image folder rule off and re-validates, so the page does not open with an error
      // on an empty folder box.
      UpdateValidationRules(false);
      m_isInitialize = false;
    }

    #endregion

    #region Enums

    /// <summary>
    /// Which of the two tabs is shown; the tab mouse-up handlers set it and then call
    /// UpdateTabsStyles.
    /// </summary>
    private enum ConversionPanelType
    {
      ImporterOptions = 0,
      OutputFormat = 1
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets PageSettings.
    /// </summary>
    public ConvSettings PageSettings
    {
      get
      {
        return m_pageSettings;
      }
      set
      {
        // Only replaces the field; controls keep the DataContexts assigned earlier until a handler
        // rebinds them.
        this.m_pageSettings = value;
      }
    }

    /// <summary>
    /// Gets AddCustomOutput.
    /// </summary>
    public static RoutedUICommand AddCustomOutput
    {
      get
      {
        return m_addCustomOutput;
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Only the image folder rule is switched. UpdateSource runs the validation rules again, so the
    /// text box's error state, and with it AddCustomOutput_CanExecute, reflects the new setting at
    /// once.
    /// </summary>
    private void UpdateValidationRules(bool enableRule)
    {
      imgFolderTxtBoxValidationRule.IsEnabled = enableRule;
      this.imgFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    /// <summary>
    /// First resets both tabs to normal and collapses both panels, then highlights and shows only
    /// the selected one. The panel's DataContext is set again each time, so it always shows the
    /// current m_pageSettings objects.
    /// </summary>
    private void UpdateTabsStyles()
    {
      m_impOptionsTab.Style = m_tabNormalStyle;
      m_outputFormatTab.Style = m_tabNormalStyle;
      m_impOptionPanel.Visibility = Visibility.Collapsed;
      m_outputPanel.Visibility = Visibility.Collapsed;
      switch (this.m_selectedPanel)
      {
        case ConversionPanelType.ImporterOptions:
          m_impOptionsTab.Style = this.m_tabSelectedStyle;
          this.m_impOptionPanel.DataContext = this.m_pageSettings.ImporterOptions;
          this.m_impOptionPanel.Visibility = Visibility.Visible;
          break;
        case ConversionPanelType.OutputFormat:
          this.m_outputFormatTab.Style = this.m_tabSelectedStyle;
          this.m_outputPanel.DataContext = this.m_pageSettings.OutputOptions;
          this.m_outputPanel.Visibility = Visibility.Visible;
          break;
      }
    }

    /// <summary>
    /// Builds one new option from the controls of the panel for the combo's current output type and
    /// appends it to the matching OutputOptions list. The folder is an empty string when that
    /// type's folder checkbox is checked, otherwise the text box text. For example, Part with the
    /// checkbox unchecked and partsFolderTxtBox holding "out" appends OutputListOption(Part,
    /// selected format, "out") to PartsOptionsList.
    /// </summary>
    private void AddOutput()
    {
      // With no selection the index is -1; no case matches, so nothing is added and only the list
      // is rebuilt.
      var outputType = (OutputType)outputTypeCombobox.SelectedIndex;
      switch (outputType)
      {
        case OutputType.Assembly:

          // Unboxing SelectedItem needs a format to be selected in assemblyListCombobox; a null
          // item throws here. The same holds for the other format combos below.
          OutputListOption assemblyOption =
              new OutputListOption(
                  OutputType.Assembly,
                  (OutputFormatType)this.assemblyListCombobox.SelectedItem,
                  this.outputAssemblyFolderCheckbox.IsChecked == true ? string.Empty : this.assemblyFolderTxtBox.Text);
          this.m_pageSettings.OutputOptions.AssemblyOptionsList.Add(assemblyOption);
          break;
        case OutputType.Image:
          // Width and height are taken from the numeric boxes as they are when Add or Update is
          // clicked.
          int width = this.widthNumBox.Value;
          int height = this.heightNumBox.Value;
          OutputFormatImageType type = (OutputFormatImageType)this.imgTypeCombobox.SelectedItem;
          OutputImageOption imgOptions =
              new OutputImageOption(
                  width,
                  height,
                  type,
                  this.outputImageFolderCheckbox.IsChecked == true ? string.Empty : this.imgFolderTxtBox.Text);
          m_pageSettings.OutputOptions.ImageOptionsList.Add(imgOptions);
          break;
        case OutputType.Part:
          var partsOption =
              new OutputListOption(
                  OutputType.Part,
                  (OutputFormatType)this.partsListCombobox.SelectedItem,
                  this.outputPartsFolderCheckbox.IsChecked == true ? string.Empty : this.partsFolderTxtBox.Text);
          this.m_pageSettings.OutputOptions.PartsOptionsList.Add(partsOption);
          break;
        case OutputType.Layers:
          var layerOption =
              new OutputListOption(
                  OutputType.Layers,
                  (OutputFormatType)layerListCombobox.SelectedItem,
                  this.outputLayerFolderCheckbox.IsChecked == true ? string.Empty : this.layerFolderTxtBox.Text);
          this.m_pageSettings.OutputOptions.LayersOptionsList.Add(layerOption);
          break;
        case OutputType.PMI:
          var pmiListOption =
              new OutputListOption(
                  OutputType.PMI,
                  (OutputFormatType)pmiListCombobox.SelectedItem,
                  this.outputPmiFolderCheckbox.IsChecked == true ? string.Empty : this.pmiFolderTxtBox.Text);
          this.m_pageSettings.OutputOptions.PmiOptionsList.Add(pmiListOption);
          break;
        case OutputType.Mesh:
          // Mesh outputs always use the ASCII format; only the folder comes from the UI.
          var meshOptions =
              new MeshOutputData(
                  OutputFormatType.ASCII,
                  this.outputMeshFolderCheckbox.IsChecked == true ? string.Empty : this.meshFolderTxtBox.Text);
          this.m_pageSettings.OutputOptions.MeshOptionsList.Add(meshOptions);
          break;
        case OutputType.Custom:
          // The new CAD output wraps the CadConverter action data together with the chosen CAD
          // type.
          ActionData data = this.m_pageSettings.OutputOptions.CadConverter;
          var customOption = new CadOutputData(data, (OutputCadType)this.cadFormatCombobox.SelectedItem, this.outputCustomFolderCheckbox.IsChecked == true ? string.Empty : this.customFolderTxtBox.Text);
          this.m_pageSettings.OutputOptions.CustomCadOptionsList.Add(customOption);
          break;
      }
      // The rebuild makes the new entry visible. The wrappers are new objects, so any previous
      // selection in listOutput is lost.
      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);

      // Clearing the combo raises ComboBoxOutputTypeSelectionChanged, which hides every editor
      // panel and both buttons and then returns early.
      this.outputTypeCombobox.SelectedIndex = -1;
      AddOutputBtn.Visibility = Visibility.Collapsed;

    }

    /// <summary>
    /// Clears any selection restored by the template and sizes the lists to the main window once
    /// the page is loaded.
    /// </summary>
    private void JobConvAcation_Loaded(object sender, RoutedEventArgs e)
    {
      this.m_isInitialize = false;
      listOutput.SelectedItem = null;
      UpdateHeight();
    }


    /// <summary>
    /// Maps the selected wrapper to its editor panel and combo entry. The runtime type is compared
    /// exactly, and for OutputDataDependencyInfo its PropertyType tells the four list kinds apart.
    /// Setting the combo's SelectedValue raises ComboBoxOutputTypeSelectionChanged, which finds the
    /// matching selection and binds that panel to it.
    /// </summary>
    private void ListBoxOutputSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (listOutput.SelectedItem != null)
      {
        var type = listOutput.SelectedItem.GetType();
        if (type == typeof(OutputImageDependencyInfo))
        {
          this.m_imageOutputPanel.DataContext = this.listOutput.SelectedValue;
          // SelectedValue can be a display name because the combo's items are the dictionary's
          // string values. The DataContext is set above as well, which covers the case where the
          // combo already shows this name and raises no event.
          this.outputTypeCombobox.SelectedValue = this.outputTypeDict[OutputType.Image];
        }
        else if (type == typeof(OutputDataDependencyInfo))
        {
          var output = listOutput.SelectedItem as OutputDataDependencyInfo;
          if (output != null)
          {
            switch (output.PropertyType)
            {

              case OutputType.Part:
                this.m_partsOutputPanel.DataContext = this.listOutput.SelectedValue;
                this.outputTypeCombobox.SelectedValue = this.outputTypeDict[OutputType.Part];
                break;
              case OutputType.Assembly:
                this.m_assemblyOutputPanel.DataContext = this.listOutput.SelectedValue;
                this.outputTypeCombobox.SelectedValue = this.outputTypeDict[OutputType.Assembly];
                break;
              case OutputType.Layers:
                this.m_layerOutputPanel.DataContext = this.listOutput.SelectedValue;
                this.outputTypeCombobox.SelectedValue = this.outputTypeDict[OutputType.Layers];
                break;
              case OutputType.PMI:
                this.m_pmiOutputPanel.DataContext = this.listOutput.SelectedValue;
                this.outputTypeCombobox.SelectedValue = this.outputTypeDict[OutputType.PMI];
                break;
            }
          }
        }
        else if (type == typeof(OutputMeshDependencyInfo))
        {
          this.m_meshOutputPanel.DataContext = this.listOutput.SelectedValue;
          this.outputTypeCombobox.SelectedValue = this.outputTypeDict[OutputType.Mesh];
        }
        else if (type == typeof(OutputCadDependencyInfo))
        {
          this.m_cadOutputPanel.DataContext = this.listOutput.SelectedValue;
          this.outputTypeCombobox.SelectedValue = this.outputTypeDict[OutputType.Custom];
          // Loads the option groups of the entry's action for the selected CAD format;
          // cadFormatCombobox must have a selection for the unboxing cast.
          listCadOptions.DataContext = TypeHelper.GetDependencyActionDataByGroup(((OutputCadDependencyInfo)m_cadOutputPanel.DataContext).Element.Action.ActionOptionsList, (OutputCadType)cadFormatCombobox.SelectedItem);
        }

        // An existing entry is being edited, so the Add button stays hidden.
        AddOutputBtn.Visibility = Visibility.Collapsed;
      }
      else
      {
        // Clearing the combo makes its handler collapse every editor panel.
        this.outputTypeCombobox.SelectedItem = null;
        this.outputTypeCombobox.ItemContainerStyle = null;
      }
      // Runs after the combo handler has already executed synchronously, so the Update button is
      // hidden after any list selection, whatever that handler chose.
      updateOutputBtn.Visibility = Visibility.Collapsed;
    }
    /// <summary>
    /// Keeps the list it is attached to without a lasting selection. UnselectAll raises
    /// SelectionChanged again with zero selected items, and the count check ends that second call.
    /// </summary>
    private void ListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (((ListBox)sender).SelectedItems.Count > 0)
      {
        ((ListBox)sender).UnselectAll();
      }
    }

    /// <summary>
    /// Hides everything, then shows the panel for the chosen type in one of three states. If the
    /// list selection is an entry of this type, the panel is bound to it and no button shows. If an
    /// entry of another type is selected, the panel gets a blank option and Update shows, which
    /// replaces that entry. If nothing is selected, the panel gets a blank option and Add shows.
    /// </summary>
    private void ComboBoxOutputTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      m_assemblyOutputPanel.Visibility = Visibility.Collapsed;
      m_partsOutputPanel.Visibility = Visibility.Collapsed;
      m_imageOutputPanel.Visibility = Visibility.Collapsed;
      m_layerOutputPanel.Visibility = Visibility.Collapsed;
      m_pmiOutputPanel.Visibility = Visibility.Collapsed;
      m_meshOutputPanel.Visibility = Visibility.Collapsed;
      m_cadOutputPanel.Visibility = Visibility.Collapsed;
      updateOutputBtn.Visibility = Visibility.Collapsed;
      AddOutputBtn.Visibility = Visibility.Collapsed;

      // Null after the combo is cleared by AddOutput, ListOutputMouseDown or an empty list
      // selection, so all panels stay hidden.
      if (outputTypeCombobox.SelectedItem == null)
      {
        return;
      }

      // Same index-to-enum cast as in AddOutput, so the order of outputTypeDict matters here too.
      var outputType = (OutputType)outputTypeCombobox.SelectedIndex;
      switch (outputType)
      {
        case OutputType.Assembly:
          // PropertyType is checked because Assembly, Part, Layers and PMI entries share the
          // OutputDataDependencyInfo wrapper.
          if (listOutput.SelectedValue != null && listOutput.SelectedValue is OutputDataDependencyInfo
              && ((OutputDataDependencyInfo)listOutput.SelectedValue).PropertyType == OutputType.Assembly)
          {
            this.m_assemblyOutputPanel.DataContext = this.listOutput.SelectedItem;
            updateOutputBtn.Visibility = Visibility.Collapsed;
          }
          else
          {
            var data = new OutputListOption { OutputTypeName = OutputType.Assembly };
            this.m_assemblyOutputPanel.DataContext = data;
            if (listOutput.SelectedValue != null)
            {
              updateOutputBtn.Visibility = Visibility.Visible;
              m_assemblyOutputPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
              AddOutputBtn.Visibility = Visibility.Visible;
            }

          }
          m_assemblyOutputPanel.Visibility = Visibility.Visible;
          break;
        case OutputType.Image:
          // Image entries have their own wrapper, so the exact type is enough to recognise them.
          if (listOutput.SelectedValue != null && listOutput.SelectedValue.GetType() == typeof(OutputImageDependencyInfo))
          {
            this.m_imageOutputPanel.DataContext = this.listOutput.SelectedItem;
            updateOutputBtn.Visibility = Visibility.Collapsed;
          }
          else
          {
            var data = new OutputImageOption();
            m_imageOutputPanel.DataContext = data;
            if (listOutput.SelectedValue != null)
            {
              updateOutputBtn.Visibility = Visibility.Visible;
            }
            else
            {
              AddOutputBtn.Visibility = Visibility.Visible;
            }
          }
          m_imageOutputPanel.Visibility = Visibility.Visible;
          break;
        case OutputType.Part:
          if (listOutput.SelectedValue != null && listOutput.SelectedValue is OutputDataDependencyInfo
          && ((OutputDataDependencyInfo)listOutput.SelectedValue).PropertyType == OutputType.Part)
          {
            this.m_partsOutputPanel.DataContext = this.listOutput.SelectedItem;
            updateOutputBtn.Visibility = Visibility.Collapsed;
          }
          else
          {
            var data = new OutputListOption { OutputTypeName = OutputType.Part };
            this.m_partsOutputPanel.DataContext = data;
            if (listOutput.SelectedValue != null)
            {
              updateOutputBtn.Visibility = Visibility.Visible;
            }
            else
            {
              AddOutputBtn.Visibility = Visibility.Visible;
            }

          }
          m_partsOutputPanel.Visibility = Visibility.Visible;
          break;
        case OutputType.Layers:
          if (listOutput.SelectedValue != null && listOutput.SelectedValue is OutputDataDependencyInfo
          && ((OutputDataDependencyInfo)listOutput.SelectedValue).PropertyType == OutputType.Layers)
          {
            this.m_layerOutputPanel.DataContext = this.listOutput.SelectedItem;
            updateOutputBtn.Visibility = Visibility.Collapsed;
          }
          else
          {
            var data = new OutputListOption { OutputTypeName = OutputType.Layers };
            this.m_layerOutputPanel.DataContext = data;
            if (listOutput.SelectedValue != null)
            {
              updateOutputBtn.Visibility = Visibility.Visible;
            }
            else
            {
              AddOutputBtn.Visibility = Visibility.Visible;
            }

          }
          m_layerOutputPanel.Visibility = Visibility.Visible;
          break;
        case OutputType.PMI:
          if (listOutput.SelectedValue != null && listOutput.SelectedValue is OutputDataDependencyInfo
           && ((OutputDataDependencyInfo)listOutput.SelectedValue).PropertyType == OutputType.PMI)
          {
            this.m_pmiOutputPanel.DataContext = this.listOutput.SelectedItem;
            updateOutputBtn.Visibility = Visibility.Collapsed;
          }
          else
          {
            var data = new OutputListOption { OutputTypeName = OutputType.PMI };
            this.m_pmiOutputPanel.DataContext = data;
            if (listOutput.SelectedValue != null)
            {
              updateOutputBtn.Visibility = Visibility.Visible;
            }
            else
            {
              AddOutputBtn.Visibility = Visibility.Visible;
            }

          }
          m_pmiOutputPanel.Visibility = Visibility.Visible;
          break;
        case OutputType.Custom:
          // Any CAD wrapper counts as a match; there is only one CAD list.
          if (listOutput.SelectedValue != null && listOutput.SelectedValue is OutputCadDependencyInfo)
          {
            this.m_cadOutputPanel.DataContext = this.listOutput.SelectedItem;
            listCadOptions.DataContext = TypeHelper.GetDependencyActionDataByGroup(((OutputCadDependencyInfo)m_cadOutputPanel.DataContext).Element.Action.ActionOptionsList, (OutputCadType)cadFormatCombobox.SelectedItem);
            updateOutputBtn.Visibility = Visibility.Collapsed;
          }
          else
          {
            // Listing the CAD options needs an action, so the blank entry wraps a new
            // CadOutputData built on the CadConverter, with PDF and an empty folder.
            var data = new OutputCadDependencyInfo(new CadOutputData(this.m_pageSettings.OutputOptions.CadConverter, OutputCadType.PDF, string.Empty));
            this.m_cadOutputPanel.DataContext = data;
            this.outputTypeCombobox.SelectedValue = this.outputTypeDict[OutputType.Custom];
            listCadOptions.DataContext = TypeHelper.GetDependencyActionDataByGroup(((OutputCadDependencyInfo)m_cadOutputPanel.DataContext).Element.Action.ActionOptionsList, (OutputCadType)cadFormatCombobox.SelectedItem);
            if (listOutput.SelectedValue != null)
            {
              updateOutputBtn.Visibility = Visibility.Visible;
            }
            else
            {
              AddOutputBtn.Visibility = Visibility.Visible;
            }
          }
          m_cadOutputPanel.Visibility = Visibility.Visible;
          break;
        case OutputType.Mesh:
          // Mesh entries are recognised by their wrapper type alone.
          if (listOutput.SelectedValue != null && listOutput.SelectedValue is OutputMeshDependencyInfo)
          {
            this.m_meshOutputPanel.DataContext = this.listOutput.SelectedItem;
            updateOutputBtn.Visibility = Visibility.Collapsed;
          }
          else
          {
            var data = new MeshOutputData();
            this.m_meshOutputPanel.DataContext = data;
            if (listOutput.SelectedValue != null)
            {
              updateOutputBtn.Visibility = Visibility.Visible;
            }
            else
            {
              AddOutputBtn.Visibility = Visibility.Visible;
            }
          }
          m_meshOutputPanel.Visibility = Visibility.Visible;

          break;

      }
    }

    /// <summary>
    /// Clears both selections and hides Add, which returns the output tab to its empty state, and
    /// turns the image folder rule off again.
    /// </summary>
    private void ListOutputMouseDown(object sender, MouseButtonEventArgs e)
    {
      listOutput.SelectedItem = null;
      outputTypeCombobox.SelectedItem = null;
      AddOutputBtn.Visibility = Visibility.Collapsed;
      UpdateValidationRules(false);
    }

    /// <summary>
    /// Update works as remove plus add: the selected entry is removed from its type's list, then
    /// AddOutput appends a new entry built from the panel for the combo's current type. The type
    /// can therefore change; for example, with a Part entry selected and Mesh chosen, the Part
    /// entry goes and a Mesh entry is appended. The new entry lands at the end of its list.
    /// </summary>
    private void UpdateOutputBtnClick(object sender, RoutedEventArgs e)
    {
      // When the selection matches none of these wrapper types, nothing is removed, but AddOutput
      // still runs.
      if (listOutput.SelectedValue is OutputDataDependencyInfo)
      {
        var data = listOutput.SelectedValue as OutputDataDependencyInfo;
        switch (data.PropertyType)
        {
          case OutputType.Assembly:
            this.m_pageSettings.OutputOptions.AssemblyOptionsList.Remove(data.Element);
            break;
          case OutputType.Layers:
            this.m_pageSettings.OutputOptions.LayersOptionsList.Remove(data.Element);
            break;
          case OutputType.PMI:
            this.m_pageSettings.OutputOptions.PmiOptionsList.Remove(data.Element);
            break;
          case OutputType.Part:
            this.m_pageSettings.OutputOptions.PartsOptionsList.Remove(data.Element);
            break;
        }
      }
      else if (listOutput.SelectedValue is OutputImageDependencyInfo)
      {
        this.m_pageSettings.OutputOptions.ImageOptionsList.Remove(
          ((OutputImageDependencyInfo)listOutput.SelectedValue).Element);
      }
      else if (listOutput.SelectedValue is OutputCadDependencyInfo)
      {
        this.m_pageSettings.OutputOptions.CustomCadOptionsList.Remove(
          ((OutputCadDependencyInfo)listOutput.SelectedValue).Element);
      }
      else if (listOutput.SelectedValue is OutputMeshDependencyInfo)
      {
        this.m_pageSettings.OutputOptions.MeshOptionsList.Remove(
          ((OutputMeshDependencyInfo)listOutput.SelectedValue).Element);
      }
      this.AddOutput();
      updateOutputBtn.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Pushes every text edit to the binding source at once, so the validation rules, and with them
    /// AddCustomOutput_CanExecute, see the current text. Pushes are skipped while the constructor
    /// is running.
    /// </summary>
    private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
      if (m_isInitialize)
      {
        return;
      }
      var textBox = sender as TextBox;
      if (textBox != null)
      {
        // Needs the text box's Text property to be bound; with no binding, GetBindingExpression
        // returns null and this call throws.
        textBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      }
    }

    /// <summary>
    /// Opens at the text box's current path, and the text is replaced only when the user confirms
    /// with OK. The new text raises TextChanged, which pushes it into the binding.
    /// </summary>
    private void AssemblyFolderBtn_OnClick(object sender, RoutedEventArgs e)
    {
      var d = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.Desktop,
        SelectedPath = assemblyFolderTxtBox.Text,
        Description = Properties.Resources.JobConvAction_Select_Folder_for_Output_Assembly_List_caption,
        ShowNewFolderButton = true
      };

      DialogResult result = d.ShowDialog();
      if (result == DialogResult.OK)
      {
        assemblyFolderTxtBox.Text = d.SelectedPath;
      }
    }

    /// <summary>
    /// Same pattern for the image folder; a cancelled dialog leaves the text unchanged.
    /// </summary>
    private void ImgFolderBtn_OnClick(object sender, RoutedEventArgs e)
    {
      var d = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.Desktop,
        SelectedPath = imgFolderTxtBox.Text,
        Description = Properties.Resources.JobConvAction_Select_Folder_for_Output_Images_caption,
        ShowNewFolderButton = true
      };

      DialogResult result = d.ShowDialog();
      if (result == DialogResult.OK)
      {
        imgFolderTxtBox.Text = d.SelectedPath;
      }
    }
    /// <summary>
    /// Same pattern for the layer folder, with a literal caption instead of a resource string.
    /// </summary>
    private void LayerFolderBtn_OnClick(object sender, RoutedEventArgs e)
    {
      var d = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.Desktop,
        SelectedPath = layerFolderTxtBox.Text,
        Description = "Select Folder for Layer List",
        ShowNewFolderButton = true
      };

      DialogResult result = d.ShowDialog();
      if (result == DialogResult.OK)
      {
        layerFolderTxtBox.Text = d.SelectedPath;
      }
    }

    /// <summary>
    /// Same pattern for the parts list folder.
    /// </summary>
    private void PartsFolderBtn_OnClick(object sender, RoutedEventArgs e)
    {
      var d = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.Desktop,
        SelectedPath = partsFolderTxtBox.Text,
        Description = Properties.Resources.JobConvAction_Select_Folder_for_Output_Parts_List_caption,
        ShowNewFolderButton = true
      };

      DialogResult result = d.ShowDialog();
      if (result == DialogResult.OK)
      {
        partsFolderTxtBox.Text = d.SelectedPath;
      }
    }

    /// <summary>
    /// Same pattern for the PMI folder.
    /// </summary>
    private void PmiFolderBtn_OnClick(object sender, RoutedEventArgs e)
    {
      var d = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.Desktop,
        SelectedPath = pmiFolderTxtBox.Text,
        Description = Properties.Resources.JobConvAction_PmiFolderBtn_OnClick_Select_Folder_for_Output_PMI,
        ShowNewFolderButton = true
      };

      DialogResult result = d.ShowDialog();
      if (result == DialogResult.OK)
      {
        pmiFolderTxtBox.Text = d.SelectedPath;
      }
    }

    /// <summary>
    /// Same pattern for the folder of converted CAD output.
    /// </summary>
    private void CustomCadFolderBtn_OnClick(object sender, RoutedEventArgs e)
    {
      var d = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.Desktop,
        SelectedPath = customFolderTxtBox.Text,
        Description = Properties.Resources.JobConvAction_CustomCadFolderBtn_OnClick_Select_Folder_for_Converted_CAD,
        ShowNewFolderButton = true
      };

      DialogResult result = d.ShowDialog();
      if (result == DialogResult.OK)
      {
        customFolderTxtBox.Text = d.SelectedPath;
      }
    }

    /// <summary>
    /// Same pattern for the mesh folder, with a literal caption.
    /// </summary>
    private void MeshFolderBtn_OnClick(object sender, RoutedEventArgs e)
    {
      var d = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.Desktop,
        SelectedPath = meshFolderTxtBox.Text,
        Description = "Select Folder for Output Mesh",
        ShowNewFolderButton = true
      };

      DialogResult result = d.ShowDialog();
      if (result == DialogResult.OK)
      {
        meshFolderTxtBox.Text = d.SelectedPath;
      }
    }

    /// <summary>
    /// Switches to the output tab; UpdateTabsStyles rebinds the output panel to the current
    /// OutputOptions.
    /// </summary>
    private void OutputFormatTabMouseUp(object sender, MouseButtonEventArgs e)
    {
      m_selectedPanel = ConversionPanelType.OutputFormat;
      UpdateTabsStyles();
    }

    private void ImpOptionsTab_MouseUp(object sender, MouseButtonEventArgs e)
    {
      m_selectedPanel = ConversionPanelType.ImporterOptions;
      // Sets IsApplied again, as the constructor does, whenever the importer tab is chosen.
      this.m_pageSettings.IsApplied = true;
      UpdateTabsStyles();
    }

    /// <summary>
    /// Removes the image entry shown by the clicked row widget. The row's ListBoxItem, found
    /// through FindParent, has the wrapper as its DataContext, and the wrapper's Element is removed
    /// from the list. The list is rebuilt even when no item is found.
    /// </summary>
    private void OutputImageWidget_DeleteOptionClicked(object sender, RoutedEventArgs e)
    {
      var widget = sender as OutputImageWidget;

      if (widget == null)
      {
        return;
      }

      var item = widget.FindParent<ListBoxItem>();

      if (item != null)
      {
        // The cast requires this widget to sit only in rows bound to OutputImageDependencyInfo;
        // any other DataContext throws InvalidCastException.
        this.m_pageSettings.OutputOptions.ImageOptionsList.Remove(
            ((OutputImageDependencyInfo)item.DataContext).Element);
      }

      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);
    }

    /// <summary>
    /// Same removal for parts entries, which use the shared OutputDataDependencyInfo wrapper.
    /// </summary>
    private void OutputPartsListWidget_DeleteOptionClicked(object sender, RoutedEventArgs e)
    {
      var widget = sender as PartsListOutputWidget;

      if (widget == null)
      {
        return;
      }

      var item = widget.FindParent<ListBoxItem>();

      if (item != null)
      {
        this.m_pageSettings.OutputOptions.PartsOptionsList.Remove(
            ((OutputDataDependencyInfo)item.DataContext).Element);
      }

      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);
    }

    /// <summary>
    /// Same removal for assembly entries.
    /// </summary>
    private void OutputAssemblyWidget_DeleteOptionClicked(object sender, RoutedEventArgs e)
    {
      var widget = sender as AssemblyOutputWidget;

      if (widget == null)
      {
        return;
      }

      var item = widget.FindParent<ListBoxItem>();

      if (item != null)
      {
        this.m_pageSettings.OutputOptions.AssemblyOptionsList.Remove(
            ((OutputDataDependencyInfo)item.DataContext).Element);
      }

      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);
    }

    /// <summary>
    /// Same removal for CAD entries, through the CAD wrapper.
    /// </summary>
    private void OutputCustomWidget_DeleteOptionClicked(object sender, RoutedEventArgs e)
    {
      var widget = sender as CustomOutputWidget;

      if (widget == null)
      {
        return;
      }

      var item = widget.FindParent<ListBoxItem>();

      if (item != null)
      {
        this.m_pageSettings.OutputOptions.CustomCadOptionsList.Remove(
            ((OutputCadDependencyInfo)item.DataContext).Element);
      }

      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);
    }

    /// <summary>
    /// Same removal for layer entries.
    /// </summary>
    private void OutputLayerWidget_DeleteOptionClicked(object sender, RoutedEventArgs e)
    {
      var widget = sender as LayerOutputWidget;

      if (widget == null)
      {
        return;
      }

      var item = widget.FindParent<ListBoxItem>();

      if (item != null)
      {
        this.m_pageSettings.OutputOptions.LayersOptionsList.Remove(
            ((OutputDataDependencyInfo)item.DataContext).Element);
      }

      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);
    }
    /// <summary>
    /// Same removal for PMI entries.
    /// </summary>
    private void OutputPmiWidget_DeleteOptionClicked(object sender, RoutedEventArgs e)
    {
      var widget = sender as PmiOutputWidget;

      if (widget == null)
      {
        return;
      }

      var item = widget.FindParent<ListBoxItem>();

      if (item != null)
      {
        this.m_pageSettings.OutputOptions.PmiOptionsList.Remove(
            ((OutputDataDependencyInfo)item.DataContext).Element);
      }

      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);
    }

    /// <summary>
    /// Same removal for mesh entries.
    /// </summary>
    private void OutputMeshWidget_DeleteOptionClicked(object sender, RoutedEventArgs e)
    {
      var widget = sender as MeshOutputWidget;

      if (widget == null)
      {
        return;
      }

      var item = widget.FindParent<ListBoxItem>();

      if (item != null)
      {
        this.m_pageSettings.OutputOptions.MeshOptionsList.Remove(
            ((OutputMeshDependencyInfo)item.DataContext).Element);
      }

      listOutput.DataContext = TypeHelper.GetDependencyOutputData(this.m_pageSettings.OutputOptions);
    }
    #endregion

    #region Command Implements

    /// <summary>
    /// Keeps the list heights tied to the main window as it is resized.
    /// </summary>
    private void SentinelUIPage_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      this.UpdateHeight();
    }

    /// <summary>
    /// The importer wrappers are rebuilt only when Reset returns true; otherwise the list keeps its
    /// current items.
    /// </summary>
    private void Reset_Defaults(object sender, RoutedEventArgs e)
    {
      if (this.m_pageSettings.ImporterOptions.Reset())
      {
        listProperties.DataContext = TypeHelper.GetDependencyImporterData(this.m_pageSettings.ImporterOptions.ImporterOptionsList);
      }
    }

    /// <summary>
    /// Marking the event handled stops it routing further up the element tree once the output has
    /// been added.
    /// </summary>
    public void AddCustomOutput_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      this.AddOutput();
      e.Handled = true;
    }

    /// <summary>
    /// No output type selected means the command is disabled. Otherwise the folder text box of that
    /// type's panel is looked up, and the command is enabled only when its binding has no
    /// validation error. If no binding is found, CanExecute keeps its default of false.
    /// </summary>
    public void AddCustomOutput_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      if (outputTypeCombobox.SelectedItem == null)
      {
        e.CanExecute = false;
        e.Handled = true;
        return;
      }

      BindingExpression binding = null;
      var outputType = (OutputType)outputTypeCombobox.SelectedIndex;
      switch (outputType)
      {
        case OutputType.Assembly:
          binding = BindingOperations.GetBindingExpression(assemblyFolderTxtBox, TextBox.TextProperty);
          break;
        case OutputType.Image:
          binding = BindingOperations.GetBindingExpression(imgFolderTxtBox, TextBox.TextProperty);

          break;
        case OutputType.Part:
          binding = BindingOperations.GetBindingExpression(partsFolderTxtBox, TextBox.TextProperty);

          break;
        case OutputType.Layers:
          binding = BindingOperations.GetBindingExpression(layerFolderTxtBox, TextBox.TextProperty);

          break;
        case OutputType.PMI:
          binding = BindingOperations.GetBindingExpression(pmiFolderTxtBox, TextBox.TextProperty);

          break;
        case OutputType.Mesh:
          binding = BindingOperations.GetBindingExpression(meshFolderTxtBox, TextBox.TextProperty);

          break;
        case OutputType.Custom:
          binding = BindingOperations.GetBindingExpression(customFolderTxtBox, TextBox.TextProperty);

          break;
      }
      if (binding != null)
      {
        // A checked folder checkbox disables the rule, so its box never holds an error and Add
        // stays enabled even when the box is empty.
        e.CanExecute = !binding.HasError;
      }

      e.Handled = true;
    }

    /// <summary>
    /// Checked means AddOutput stores an empty folder, so the text box is not validated.
    /// UpdateSource re-runs validation at once to clear any error.
    /// </summary>
    private void OutputLayerFolderCheckbox_OnChecked(object sender, RoutedEventArgs e)
    {
      layerFolderTxtBoxValidationRule.IsEnabled = false;
      this.layerFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    /// <summary>
    /// Unchecked brings the folder back into use, so the rule is enabled and re-run. An invalid
    /// path then shows an error and disables Add.
    /// </summary>
    private void OutputLayerFolderCheckbox_OnUnchecked(object sender, RoutedEventArgs e)
    {
      layerFolderTxtBoxValidationRule.IsEnabled = true;
      this.layerFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    /// <summary>
    /// Same checkbox pattern for the PMI folder.
    /// </summary>
    private void OutputPmiFolderCheckbox_OnChecked(object sender, RoutedEventArgs e)
    {
      pmiFolderTxtBoxValidationRule.IsEnabled = false;
      this.pmiFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    private void OutputPmiFolderCheckbox_OnUnchecked(object sender, RoutedEventArgs e)
    {
      pmiFolderTxtBoxValidationRule.IsEnabled = true;
      this.pmiFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    /// <summary>
    /// Same checkbox pattern for the mesh folder.
    /// </summary>
    private void OutputMeshFolderCheckbox_OnChecked(object sender, RoutedEventArgs e)
    {
      meshFolderTxtBoxValidationRule.IsEnabled = false;
      this.meshFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    private void OutputMeshFolderCheckbox_OnUnchecked(object sender, RoutedEventArgs e)
    {
      meshFolderTxtBoxValidationRule.IsEnabled = true;
      this.meshFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    /// <summary>
    /// Same checkbox pattern for the parts folder.
    /// </summary>
    private void OutputPartsFolderCheckbox_OnChecked(object sender, RoutedEventArgs e)
    {
      partsFolderTxtBoxValidationRule.IsEnabled = false;
      this.partsFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    private void OutputPartsFolderCheckbox_OnUnchecked(object sender, RoutedEventArgs e)
    {
      partsFolderTxtBoxValidationRule.IsEnabled = true;
      this.partsFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    /// <summary>
    /// Same checkbox pattern for the assembly folder.
    /// </summary>
    private void OutputAssemblyFolderCheckbox_OnChecked(object sender, RoutedEventArgs e)
    {
      assemblyFolderTxtBoxValidationRule.IsEnabled = false;
      this.assemblyFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    private void OutputAssemblyFolderCheckbox_OnUnchecked(object sender, RoutedEventArgs e)
    {
      assemblyFolderTxtBoxValidationRule.IsEnabled = true;
      this.assemblyFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    /// <summary>
    /// Same checkbox pattern for the image folder; unchecking enables the rule that the constructor
    /// and ListOutputMouseDown turn off.
    /// </summary>
    private void OutputImageFolderCheckbox_OnUnchecked(object sender, RoutedEventArgs e)
    {
      imgFolderTxtBoxValidationRule.IsEnabled = true;
      this.imgFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    private void OutputImageFolderCheckbox_OnChecked(object sender, RoutedEventArgs e)
    {
      imgFolderTxtBoxValidationRule.IsEnabled = false;
      this.imgFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    /// <summary>
    /// The custom folder checkbox also sets the CAD options list height, so the heights are
    /// recomputed here.
    /// </summary>
    private void OutputCustomFolderCheckbox_OnChecked(object sender, RoutedEventArgs e)
    {
      customFolderTxtBoxValidationRule.IsEnabled = false;
      this.customFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      this.UpdateHeight();
    }

    private void OutputCustomFolderCheckbox_OnUnchecked(object sender, RoutedEventArgs e)
    {
      customFolderTxtBoxValidationRule.IsEnabled = true;
      this.customFolderTxtBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      this.UpdateHeight();
    }

    /// <summary>
    /// Same as ListBoxSelectionChanged: clears any selection, and the count check stops the second
    /// event that UnselectAll raises.
    /// </summary>
    private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (((ListBox)sender).SelectedItems.Count > 0)
      {
        ((ListBox)sender).UnselectAll();
      }
    }

    /// <summary>
    /// Works only when CAD options are listed and the panel holds a CAD wrapper. The groups are
    /// rebuilt for the current format only when the action's Reset returns true.
    /// </summary>
    private void Reset_Action_Defaults(object sender, RoutedEventArgs e)
    {
      if (listCadOptions.DataContext != null)
      {
        var data = m_cadOutputPanel.DataContext as OutputCadDependencyInfo;

        if (data != null && data.Element.Action.Reset())
        {
          listCadOptions.DataContext = TypeHelper.GetDependencyActionDataByGroup(((OutputCadDependencyInfo)m_cadOutputPanel.DataContext).Element.Action.ActionOptionsList, (OutputCadType)cadFormatCombobox.SelectedItem);
        }
      }
    }

    /// <summary>
    /// Rebuilds the CAD option groups whenever the format changes. It returns early with no format
    /// or no CadConverter. An empty panel first gets a default CAD entry (PDF, empty folder) so
    /// there is an action to read.
    /// </summary>
    private void cadFormatCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (cadFormatCombobox.SelectedItem == null)
      {
        return;
      }
      if (m_pageSettings.OutputOptions.CadConverter == null)
      {
        return;
      }
      if (m_cadOutputPanel.DataContext == null)
      {
        var data = new OutputCadDependencyInfo(new CadOutputData(this.m_pageSettings.OutputOptions.CadConverter,
                                                                 OutputCadType.PDF, string.Empty));
        this.m_cadOutputPanel.DataContext = data;



      }
      // The panel's DataContext must be a CAD wrapper here; another wrapper type throws
      // InvalidCastException.
      listCadOptions.DataContext = TypeHelper.GetDependencyActionDataByGroup(((OutputCadDependencyInfo)m_cadOutputPanel.DataContext).Element.Action.ActionOptionsList, (OutputCadType)cadFormatCombobox.SelectedItem);
    }

    /// <summary>
    /// Shared folder picker for templated rows. The TextBox named "inputEdit" is searched for in
    /// the Grid that FindParent returns for the button. UpdateSource pushes the chosen path without
    /// waiting for the binding's own trigger.
    /// </summary>
    private void FolderBtnClick(object sender, RoutedEventArgs e)
    {
      var btn = sender as Button;

      if (btn == null)
      {
        return;
      }

      var grid = btn.FindParent<Grid>();
      // Needs both the Grid and the named TextBox to be found; a null from either lookup makes the
      // following lines throw.
      var inputEdit = grid.FindChild<TextBox>("inputEdit");

      var d = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.Desktop,
        SelectedPath = inputEdit.Text,
        Description = Properties.Resources.JobPubAction_FolderBtnClick_Select_Folder,
        ShowNewFolderButton = true
      };

      DialogResult result = d.ShowDialog();
      if (result == DialogResult.OK)
      {
        inputEdit.Text = d.SelectedPath;
        inputEdit.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      }
    }

    /// <summary>
    /// Same lookup as FolderBtnClick, but picks a file. The current text, which may be a file path,
    /// is passed as the initial directory.
    /// </summary>
    private void FileBtnClick(object sender, RoutedEventArgs e)
    {
      var btn = sender as Button;

      if (btn == null)
      {
        return;
      }

      var grid = btn.FindParent<Grid>();
      var inputEdit = grid.FindChild<TextBox>("inputEdit");

      var d = new OpenFileDialog
      {
        InitialDirectory = inputEdit.Text,
        Title = Properties.Resources.JobPubAction_FileBtnClick_Select_File
      };
      DialogResult result = d.ShowDialog();

      if (result == DialogResult.OK)
      {
        inputEdit.Text = d.FileName;
        inputEdit.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      }
    }

    /// <summary>
    /// Fits the lists to the main window. newHeight is the window height minus 340; the properties
    /// list gets all of it, the output list half, and the CAD options list half minus 90, minus a
    /// further 55 while the custom folder checkbox is unchecked. For example, 900 gives 560, 280,
    /// and 135 unchecked or 190 checked.
    /// </summary>
    private void UpdateHeight()
    {
      // Any failure is swallowed, such as a missing window or a negative height. For example, a
      // 400 height gives a CAD height of 30 − 145 = −115, which WPF rejects, so the earlier
      // assignments stay and the CAD list keeps its old height.
      try
      {
        var newHeight = this.m_application.MainWindow.ActualHeight - 340;
        this.listProperties.Height = newHeight;
        this.listOutput.Height = newHeight / 2;
        if (!outputCustomFolderCheckbox.IsChecked.Value)
        {
          this.listCadOptions.Height = (newHeight / 2) - 90 - 55;
        }
        else
        {
          this.listCadOptions.Height = (newHeight / 2) - 90;
        }
      }
      catch (Exception) { }
    }
    #endregion
  }
}
