/*
 * A generic delegate mapping one T value to a TResult.
 */
namespace ZALNERO.Common.CommonTools.CollectionTools {
	public delegate TResult Function<T, TResult> (T value);
}
