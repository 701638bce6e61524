/*
 * Bundles one browser page's ShapeStore, QueryResult, Layout and an untyped client-data object.
 * All four are set once in the constructor and exposed only through read-only properties, so a
 * page does not change after it is built.
 */
namespace ObnoLio
{
  public class BrowserPage
  {
    private ShapeStore pageShapeStore;
    private QueryResult pageQueryResult;
    private Layout     pageLayout;
    private object     pageQueryClientData;

    public BrowserPage(ShapeStore inShapeStore, QueryResult inQueryResult, Layout inLayout, object inQueryClientData)
    {
      pageShapeStore      = inShapeStore;
      pageQueryResult     = inQueryResult;
      pageLayout          = inLayout;
      pageQueryClientData = inQueryClientData;
    }

    public ShapeStore PageShapeStore
    {
      get { return pageShapeStore;}
    }

    public QueryResult PageQueryResult
    {
      get { return pageQueryResult;}
    }

    public Layout PageLayout
    {
      get { return pageLayout;}
    }

    public object PageQueryClientData
    {
      get { return pageQueryClientData;}
    }
  }
}
