// Stand-in for DOTween (an asset-store package that is not here): only its namespace, which
// UI_Manager names and calls nothing from.
namespace DG.Tweening { }
