/*
 * Checks that MapTo copies same-named properties into a new result, gives null for null input and
 * rejects a boxed value type, and that And and Or join predicates whose parameter names differ.
 */
using System.Linq.Expressions;
using Allevia.Extensions;

namespace Allevia.Tests;

public class ExpressionTests
{
    class Source
    {
        public int Id { get; set; }
        public int Age { get; set; }
        public string Name { get; set; }
        public string Extra { get; set; }
    }

    class Result
    {
        public int Id { get; set; }
        public int? Age { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// This initializer value must survive mapping because Source has no Only property.
        /// </summary>
        public string Only { get; set; } = "default";
    }

    static void AssertMapped(Result result)
    {
        Assert.Equal((1, 30, "张三", "default"), (result.Id, result.Age, result.Name, result.Only));
    }

    [Fact]
    public void MapTo_copies_the_properties_that_match_by_name()
    {
        var source = new Source { Id = 1, Age = 30, Name = "张三", Extra = "x" };
        // Mapping through object and through the typed overload must agree, with the int Age
        // landing in the int? property.
        AssertMapped(((object)source).MapTo<Result>());
        AssertMapped(source.MapTo<Source, Result>());
    }

    [Fact]
    public void MapTo_gives_null_for_null_and_rejects_a_value_type()
    {
        Assert.Null(((object)null).MapTo<Result>());
        Assert.Null(((Source)null).MapTo<Source, Result>());
        Assert.Throws<ArgumentException>(() => ((object)5).MapTo<Result>());
    }

    [Fact]
    public void And_and_Or_combine_predicates_with_different_parameter_names()
    {
        Expression<Func<int, bool>> even = x => x % 2 == 0;
        Expression<Func<int, bool>> big = y => y > 5;
        var items = Enumerable.Range(1, 8).ToList();

        Assert.Equal([6, 8], items.Where(even.And(big).Compile()));
        Assert.Equal([2, 4, 6, 7, 8], items.Where(even.Or(big).Compile()));
        // True works as the neutral start for And, and False for Or: filtering 1 to 8 with True
        // And big leaves 6, 7 and 8.
        Assert.Equal([6, 7, 8], items.Where(PredicateExtensions.True<int>().And(big).Compile()));
        Assert.Equal([2, 4, 6, 8], items.Where(PredicateExtensions.False<int>().Or(even).Compile()));
    }
}
