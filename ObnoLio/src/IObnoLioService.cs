[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IObnoLioService")]
public interface IObnoLioService
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/RunSimilarityAndClusterQuery", ReplyAction="http://tempuri.org/IObnoLioService/RunSimilarityAndClusterQueryResponse")]
    ObnoLio.SimilarityAndClusteredQueryResult RunSimilarityAndClusterQuery(ObnoLio.SimilarityAndClusteredQuery query);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/RunKMeansClusterQuery", ReplyAction="http://tempuri.org/IObnoLioService/RunKMeansClusterQueryResponse")]
    ObnoLio.ClusteredQueryResult RunKMeansClusterQuery(ObnoLio.KMeansClusterQuery query);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/RunDuplicateFinderQuery", ReplyAction="http://tempuri.org/IObnoLioService/RunDuplicateFinderQueryResponse")]
    ObnoLio.DuplicateFinderQueryResult RunDuplicateFinderQuery(ObnoLio.DuplicateFinderQuery query);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/RunPartialDuplicateFinderQuery", ReplyAction="http://tempuri.org/IObnoLioService/RunPartialDuplicateFinderQueryResponse")]
    ObnoLio.DuplicateFinderQueryResult RunPartialDuplicateFinderQuery(ObnoLio.PartialDuplicateFinderQuery query);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/PostPart", ReplyAction="http://tempuri.org/IObnoLioService/PostPartResponse")]
    void PostPart(ObnoLio.Part part);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/UpdateDiretoriesInPartStore", ReplyAction="http://tempuri.org/IObnoLioService/UpdateDiretoriesInPartStoreResponse")]
    void UpdateDiretoriesInPartStore(System.Collections.ArrayList allDirectoriesInLibraryList);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/PreparePartsStoreAccess", ReplyAction="http://tempuri.org/IObnoLioService/PreparePartsStoreAccessResponse")]
    void PreparePartsStoreAccess();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/GetNumParts", ReplyAction="http://tempuri.org/IObnoLioService/GetNumPartsResponse")]
    int GetNumParts();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/GetPart", ReplyAction="http://tempuri.org/IObnoLioService/GetPartResponse")]
    ObnoLio.Part GetPart(int index);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/RetrievePartFromUri", ReplyAction="http://tempuri.org/IObnoLioService/RetrievePartFromUriResponse")]
    ObnoLio.Part RetrievePartFromUri(string uriString);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/GetPartsAlphabeticallyAfter", ReplyAction="http://tempuri.org/IObnoLioService/GetPartsAlphabeticallyAfterResponse")]
    ObnoLio.PartsInObnoLioResult GetPartsAlphabeticallyAfter(ObnoLio.Part inPart, int numPartsToRetrieve);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/RemovePart", ReplyAction="http://tempuri.org/IObnoLioService/RemovePartResponse")]
    void RemovePart(ObnoLio.Part part);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/RunTextQuery", ReplyAction="http://tempuri.org/IObnoLioService/RunTextQueryResponse")]
    ObnoLio.TextQueryResult RunTextQuery(string textQuery);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/RunTextQueryWithMaxNumResults", ReplyAction="http://tempuri.org/IObnoLioService/RunTextQueryWithMaxNumResultsResponse")]
    ObnoLio.TextQueryResult RunTextQueryWithMaxNumResults(string textQuery, int maxNumResults);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IObnoLioService/LoadAllPartsInObnoLioBox", ReplyAction="http://tempuri.org/IObnoLioService/LoadAllPartsInObnoLioBoxResponse")]
    ObnoLio.PartsInObnoLioResult LoadAllPartsInObnoLioBox();
}
