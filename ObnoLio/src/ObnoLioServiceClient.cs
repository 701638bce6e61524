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
      ObnoLio.PartsInObnoLioResult retPartsResult = new ObnoLio.PartsInObnoLioResult();

      retPartsResult = base.Channel.LoadAllPartsInObnoLioBox();

      return retPartsResult;
    }
    
    public ObnoLio.SimilarityAndClusteredQueryResult RunSimilarityAndClusterQuery(ObnoLio.SimilarityAndClusteredQuery query) {
        ObnoLio.SimilarityAndClusteredQueryResult retResult = base.Channel.RunSimilarityAndClusterQuery(query);
        return retResult;
    }
    
    public ObnoLio.ClusteredQueryResult RunKMeansClusterQuery(ObnoLio.KMeansClusterQuery query) {
        ObnoLio.ClusteredQueryResult retResult = base.Channel.RunKMeansClusterQuery(query);
        return retResult;
    }
    
    public ObnoLio.DuplicateFinderQueryResult RunDuplicateFinderQuery(ObnoLio.DuplicateFinderQuery query) {
      ObnoLio.DuplicateFinderQueryResult retResult = new ObnoLio.DuplicateFinderQueryResult(new System.Collections.ArrayList(), new System.Collections.ArrayList());

      retResult = base.Channel.RunDuplicateFinderQuery(query);

      return retResult;
    }
    
    public ObnoLio.DuplicateFinderQueryResult RunPartialDuplicateFinderQuery(ObnoLio.PartialDuplicateFinderQuery query) {
      ObnoLio.DuplicateFinderQueryResult retResult = new ObnoLio.DuplicateFinderQueryResult(new System.Collections.ArrayList(), new System.Collections.ArrayList());

      retResult = base.Channel.RunPartialDuplicateFinderQuery(query);

      return retResult;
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
      int numParts = 0;

      numParts = base.Channel.GetNumParts();

      return numParts;
    }
    
    public ObnoLio.Part GetPart(int index) {
      ObnoLio.Part retPart = null;

      retPart = base.Channel.GetPart(index);

      return retPart;
    }
    
    public ObnoLio.Part RetrievePartFromUri(string uriString) {
      ObnoLio.Part retPart = null;

      retPart = base.Channel.RetrievePartFromUri(uriString);

      return retPart;
    }
    
    public ObnoLio.PartsInObnoLioResult GetPartsAlphabeticallyAfter(ObnoLio.Part inPart, int numPartsToRetrieve) {
      ObnoLio.PartsInObnoLioResult retResult = null;

      retResult = base.Channel.GetPartsAlphabeticallyAfter(inPart, numPartsToRetrieve);

      return retResult;
    }
    
    public void RemovePart(ObnoLio.Part part) {
        base.Channel.RemovePart(part);
    }
    
    public ObnoLio.TextQueryResult RunTextQuery(string textQuery) {
      ObnoLio.TextQueryResult retResult = new ObnoLio.TextQueryResult();

      retResult = base.Channel.RunTextQuery(textQuery);

      return retResult;
    }
    
    public ObnoLio.TextQueryResult RunTextQueryWithMaxNumResults(string textQuery, int maxNumResults) {
      ObnoLio.TextQueryResult retResult = new ObnoLio.TextQueryResult();

      retResult = base.Channel.RunTextQueryWithMaxNumResults(textQuery, maxNumResults);

      return retResult;
    }
}
