// Stand-in for the QUADANIX runtime's driver, which reads the plant's tags from the devices and
// cannot be had here. It holds named tags in memory; the host's part adds them, sets their values
// as a device reading would, and says when construction is done.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QUADANIX
{
    public class iDriver : Component
    {
        private readonly Dictionary<string, ITag> tags = new Dictionary<string, ITag>();

        /// <summary>Raised once the host has built the driver and its tags.</summary>
        public event Action ConstructionCompleted;

        /// <summary>The tag of that name, the same object each time, or null for an unknown name.</summary>
        public ITag GetTagByName(string name)
        {
            return name != null && tags.TryGetValue(name, out ITag tag) ? tag : null;
        }

        public ITag AddTag(string name, string value)
        {
            ITag tag = new Tag { Value = value };
            tags[name] = tag;
            return tag;
        }

        public void CompleteConstruction()
        {
            ConstructionCompleted?.Invoke();
        }

        private class Tag : ITag
        {
            private string value;

            public event EventHandler<TagValueEventArgs> TagValueChanged;

            public string Value
            {
                get => value;
                set
                {
                    if (this.value == value) return;
                    this.value = value;
                    TagValueChanged?.Invoke(this, new TagValueEventArgs());
                }
            }
        }
    }

    public interface ITag
    {
        string Value { get; set; }

        event EventHandler<TagValueEventArgs> TagValueChanged;
    }

    public class TagValueEventArgs : EventArgs
    {
    }
}
