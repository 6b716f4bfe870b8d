// Stands for DOTween, which the menu imports and does not call.
namespace DG.Tweening { }
