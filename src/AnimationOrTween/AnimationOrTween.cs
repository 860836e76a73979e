/*
 * Declares shared enumerations for what triggers an animation or tween, which direction it plays,
 * and how the target's enabled state is handled before playing and after finishing.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Trigger
	{
	    OnClick,
	    OnHover,
	    OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	};
	
	public enum Direction
	{
	    Reverse = -1,
	    Toggle = 0,
	    Forward = 1,
	}
	
	public enum EnableCondition
	{
	    DoNothing = 0,
	    EnableThenPlay = 1,
	    IgnoreDisabledState = 2,
	}
	
	public enum DisableCondition
	{
	    DisableAfterReverse = -1,
	    DoNotDisable = 0,
	    DisableAfterForward = 1,
	}
}
