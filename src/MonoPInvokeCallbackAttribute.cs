/*
 * Defines an empty marker attribute whose only effect is its presence on a method, since it keeps
 * no state.
 */
using System;

/// An attribute used to annotate Objective-C callback methods that are called
/// from native code.
/// Note: This class is a copy of:
/// https://github.com/xamarin/monotouch-samples/blob/master/MonoPInvokeCallback/MonoPInvokeCallbackAttribute.cs
///
/// Methods with this attribute are AOT compiled such that native to managed
/// transitions are possible. Each annotated method must be static and will
/// also be AOT compiled for iOS devices.
///
/// Annotated methods cannot contain any references to other managed objects.
///
/// See class MonoPInvokeCallbackAttribute for an example of how to annotate these
/// type of methods.
public sealed class MonoPInvokeCallbackAttribute : Attribute {
    /// <summary>
    /// The type argument is accepted but discarded, so any type may be passed.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type) {
    }
}
