// Stand-in for the ironSource Unity plugin: the type of onRewardedVideoAdRewardedEvent.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

/// <summary>
/// The plugin's event is an Action&lt;IronSourcePlacement&gt;, but IronSourcePlacement is
/// defined in the game's assembly (src/IronSourcePlacement.cs), which references this one and
/// so cannot be named here. This event takes `+=` and `-=` of any one-argument handler and, when
/// raised, builds the argument from the handler's own parameter type through its
/// (placementName, rewardName, rewardAmount) constructor.
/// </summary>
public sealed class IronSourceRewardedEvent
{
    readonly List<Delegate> handlers = new List<Delegate>();

    public static IronSourceRewardedEvent operator +(IronSourceRewardedEvent _event, Delegate _handler)
    {
        if (_event == null)
            _event = new IronSourceRewardedEvent();
        if (_handler != null)
            _event.handlers.Add(_handler);
        return _event;
    }

    public static IronSourceRewardedEvent operator -(IronSourceRewardedEvent _event, Delegate _handler)
    {
        if (_event != null)
            _event.handlers.Remove(_handler);
        return _event;
    }

    internal void Raise(string _placementName, string _rewardName, int _rewardAmount)
    {
        foreach (Delegate _handler in handlers.ToArray())
        {
            Type _type = _handler.Method.GetParameters()[0].ParameterType;
            object _placement = Activator.CreateInstance(_type, _placementName, _rewardName, _rewardAmount);
            try
            {
                _handler.DynamicInvoke(_placement);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
