/*
 * Holds a scene's one-byte ID and name; its activation request is empty.
 */
using System;
using CyvoDex.Constants;

namespace CyvoDex
{
    public class Scene
    {
        public byte SceneID;
        public string Name;

        public Byte[] GetActivationReqesuet()
        {
            return new Byte[] { };
        }
    }
}
