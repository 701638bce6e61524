/// <summary>
/// This class implements the <see cref="IObnoLioService"/> interface by
/// using a client channel to communicate with the <see cref="IObnoLioService"/>
/// service.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class ObnoLioServiceClient : System.ServiceModel.ClientBase<IObnoLioService>, IObnoLioService {
    
    /// <summary>
    /// Initializes a new instance of the <see cref="ObnoLioServiceClient"/> class.
    /// </summary>
    public ObnoLioServiceClient() {
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="ObnoLioServiceClient"/> class.
    /// </summary>
    /// <param name="endpointConfigurationName">The endpoint name.</param>
    public ObnoLioServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="ObnoLioServiceClient"/> class.
    /// </summary>
    /// <param name="endpointConfigurationName">The endpoint name.</param>
    /// <param name="remoteAddress">The address of the ObnoLioService</param>
    public ObnoLioServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="ObnoLioServiceClient"/> class.
    /// </summary>
    /// <param name="endpointConfigurationName">The endpoint name.</param>
    /// <param name="remoteAddress">The endpoint address of the ObnoLioService</param>
    public ObnoLioServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="ObnoLioServiceClient"/> class.
    /// </summary>
    /// <param name="binding">The binding.</param>
    /// <param name="remoteAddress">The endpoint address of the ObnoLioService</param>
    public ObnoLioServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public ObnoLio.PartsInObnoLioResult LoadAllPartsInObnoLioBox() {
      return base.Channel.LoadAllPartsInObnoLioBox();
    }
    
    public ObnoLio.SimilarityAndClusteredQueryResult RunSimilarityAndClusterQuery(ObnoLio.SimilarityAndClusteredQuery query) {
        return base.Channel.RunSimilarityAndClusterQuery(query);
    }
    
    public ObnoLio.ClusteredQueryResult RunKMeansClusterQuery(ObnoLio.KMeansClusterQuery query) {
        return base.Channel.RunKMeansClusterQuery(query);
    }
    
    public ObnoLio.DuplicateFinderQueryResult RunDuplicateFinderQuery(ObnoLio.DuplicateFinderQuery query) {
      return base.Channel.RunDuplicateFinderQuery(query);
    }
    
    public ObnoLio.DuplicateFinderQueryResult RunPartialDuplicateFinderQuery(ObnoLio.PartialDuplicateFinderQuery query) {
      return base.Channel.RunPartialDuplicateFinderQuery(query);
    }
    
    public void PostPart(ObnoLio.Part part) {
        base.Channel.PostPart(part);
    }
    
    public void UpdateDiretoriesInPartStore(System.Collections.ArrayList allDirectoriesInLibraryList) {
        base.Channel.UpdateDiretoriesInPartStore(allDirectoriesInLibraryList);
    }
    
    public void PreparePartsStoreAccess() {
        base.Channel.PreparePartsStoreAccess();
    }
    
    public int GetNumParts() {
      return base.Channel.GetNumParts();
    }
    
    public ObnoLio.Part GetPart(int index) {
      return base.Channel.GetPart(index);
    }
    
    public ObnoLio.Part RetrievePartFromUri(string uriString) {
      return base.Channel.RetrievePartFromUri(uriString);
    }
    
    public ObnoLio.PartsInObnoLioResult GetPartsAlphabeticallyAfter(ObnoLio.Part inPart, int numPartsToRetrieve) {
      return base.Channel.GetPartsAlphabeticallyAfter(inPart, numPartsToRetrieve);
    }
    
    public void RemovePart(ObnoLio.Part part) {
        base.Channel.RemovePart(part);
    }
    
    public ObnoLio.TextQueryResult RunTextQuery(string textQuery) {
      return base.Channel.RunTextQuery(textQuery);
    }
    
    public ObnoLio.TextQueryResult RunTextQueryWithMaxNumResults(string textQuery, int maxNumResults) {
      return base.Channel.RunTextQueryWithMaxNumResults(textQuery, maxNumResults);
    }
}
