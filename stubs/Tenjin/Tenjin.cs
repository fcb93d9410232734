// Stand-in for the Tenjin attribution SDK: one logging instance per API key.
using System.Collections.Generic;

public static class Tenjin
{
    static readonly Dictionary<string, BaseTenjin> instances = new Dictionary<string, BaseTenjin>();

    public static BaseTenjin getInstance(string apiKey)
    {
        string _key = apiKey ?? "";
        BaseTenjin _instance;
        if (!instances.TryGetValue(_key, out _instance))
        {
            _instance = new StandInTenjin();
            instances[_key] = _instance;
        }
        return _instance;
    }
}
