/*
 * Formats the sentences used to report rejected chart input. Each method puts its argument as is
 * into a fixed English template and returns the string, without checking that argument.
 */
namespace Melmedex.MngdEngrData.ChartDataProvider.Impl
{
    /// <summary>
    /// Builds the sentences that input errors are reported with.
    /// </summary>
    internal static class Message
    {
        internal static string NoInputDefinedForDataSet(string name) => $"No input is defined for a data set of {name}.";

        /// <summary>
        /// The names string is inserted unchanged, so an already joined list such as "C01, D1"
        /// gives "Missing variables: C01, D1.".
        /// </summary>
        internal static string MissingVariables(string names) => $"Missing variables: {names}.";

        internal static string MustHavePositiveValue(string name) => $"{name} must have a positive value.";

        internal static string MustBeEqualOrGreaterThanZero(string name) => $"{name} must be equal to or greater than zero.";

        internal static string CanNotBeNullOrEmpty(string name) => $"The {name} can not be null or empty.";

        internal static string CanNotCastToType(string type) => $"The data can not be cast to type {type}.";
    }
}
