/*
 * Abstract chain node: each action points to its successor through Next and carries a name and
 * settings.
 */
using System;
using System.Collections.Generic;

namespace Zenbeto.HappyHome20.ObjModel
{
	public abstract class Action
	{
		public Action Next { get; set; }

		public bool OnErrorResumeNext { get; set; }

		public string Name { get; set; }

		public List<Setting> Settings { get; set; }
	}
}
