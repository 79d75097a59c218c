/*
 * Action subtype with no members of its own.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System;

    public class DummyAction : Action
    { }
}
