// Stand-in for third-party namespaces that the game imports but never uses: DOTween, Facebook SDK, SimpleSQL, SimpleJSON.
namespace DG.Tweening { }
namespace Facebook.Unity { }
namespace SimpleSQL { }
namespace SimpleJSON { }
