namespace SELTEVIA.Async
{
	using System;
	using System.Threading;

	/// <summary>
	/// Helper methods to invoke delegates through a synchronization context.
	/// </summary>
	internal static class AsyncHelper
	{
		/// <summary>
		/// Invokes the specified method with an argument, through the context if any.
		/// </summary>
		/// <typeparam name="T">The type of the argument.</typeparam>
		/// <param name="context">The synchronization context.</param>
		/// <param name="method">The method.</param>
		/// <param name="arg">The argument.</param>
		public static void Invoke<T>(SynchronizationContext context, Action<T> method, T arg)
		{
			if (context != null)
			{
				context.Send(state =>
					{
						Action<T> handler = method;
						if (handler != null)
						{
							handler((T)state);
						}
					}, arg);
				return;
			}
			Action<T> target = method;
			if (target != null)
			{
				target(arg);
			}
		}

		/// <summary>
		/// Invokes the specified event handler, through the context if any.
		/// </summary>
		/// <param name="context">The synchronization context.</param>
		/// <param name="method">The event handler.</param>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		public static void Invoke(SynchronizationContext context, EventHandler method, object sender, EventArgs args)
		{
			if (context != null)
			{
				context.Send(unusedState =>
					{
						EventHandler handler = method;
						if (handler != null)
						{
							handler(sender, args);
						}
					}, null);
				return;
			}
			EventHandler target = method;
			if (target != null)
			{
				target(sender, args);
			}
		}

		/// <summary>
		/// Invokes the specified event handler with empty event arguments.
		/// </summary>
		/// <param name="context">The synchronization context.</param>
		/// <param name="method">The event handler.</param>
		/// <param name="sender">The sender.</param>
		public static void Invoke(SynchronizationContext context, EventHandler method, object sender)
		{
			Invoke(context, method, sender, EventArgs.Empty);
		}
	}
}
