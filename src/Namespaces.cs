// Namespaces that files of the game import and that hold none of its types here.
namespace Main { }
namespace CoinCollect { }
namespace CylaLin.Triggers { }
namespace CylaLin.Promotion { }
namespace CylaLin.LevelsControl { }
namespace CylaLin.MessagesCanvas { }
namespace CylaLin.Advertisement { }
