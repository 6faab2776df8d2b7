/*
 * Contract for an object announcing its disposal through a standard Disposed event.
 */
using System;

namespace ZenviNex
{
	public interface IDisposeCoordinator
	{
		event EventHandler Disposed;
	}
}
