/// <summary>
/// Public data for one level: file, store, scene and debrief names plus price. Note that the
/// constructor takes price as its second argument.
/// </summary>
public class LevelSummary
{
    public string filename;
    public string storeName;
    public string sceneName;
    public string debriefName;
    public int price;

	public LevelSummary(string _filename, int _price, string _storeName, string _sceneName, string _debriefName)
	{
	    filename = _filename;
	    storeName = _storeName;
	    sceneName = _sceneName;
	    price = _price;
	    debriefName = _debriefName;
	}
}
