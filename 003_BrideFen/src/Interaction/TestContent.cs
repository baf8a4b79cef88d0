/*
 * Tree node for listing test UI controls. A node either carries a UserControl or groups child
 * nodes under a title.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace BrideFen.Interaction
{
    public class TestContent
    {
        public string Title { get; }

        public string Name { get; }

        public UserControl Content { get; }

        public bool HasContent => Content != null;

        public ObservableCollection<TestContent> Items { get; set; } = new ObservableCollection<TestContent>();

        public TestContent(string title)
        {
            Title = title;
        }

        public TestContent(UserControl content)
        {
            Name = content.ToString();
            // The title is derived from Name: take the text before the first colon, split it on
            // dots, and keep the last segment longer than three characters. For example,
            // BrideFen.Views.ToolView: x gives ToolView; if no segment qualifies, Title is null.
            Title = string
                .IsNullOrEmpty(Name) ? "content" : Name.Split(':')[0].Split('.')
                .DefaultIfEmpty(Name)
                .LastOrDefault((x) => x.Length > 3);
            Content = content;
        }

        public TestContent(string title, UserControl content) : this(title)
        {
            Content = content;
            Name = Content.ToString();
        }

        public TestContent(string title, IEnumerable<TestContent> testList) : this(title)
        {
            // Replaces the default empty collection with a copy of the given list.
            Items = new ObservableCollection<TestContent>(testList);
        }

        public static IList<TestContent> CreateTestContentList(params UserControl[] data)
        {
            // Wraps each control in its own leaf node, titled from that control's ToString.
            return data.Select(entry => new TestContent(entry)).ToList();
        }
    }
}
