/*
 * Action that holds an array of child actions.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System;

    public class ForkAction : Action
    {
        public Action[] Actions { get; set; }
    }
}
