// Replacement for the Entitas ECS runtime: only the members this project calls, doing the real work.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

    public interface IComponent { }
    public interface ISystem { }
    public interface IInitializeSystem : ISystem { void Initialize(); }
    public interface IExecuteSystem : ISystem { void Execute(); }
    public interface ICleanupSystem : ISystem { void Cleanup(); }
    public interface IEntityIndex { string name { get; } }

    /// <summary>
    /// Entities here have no creation index, retain count or pooling. Destroy can also be called
    /// again without the error Entitas raises for a destroyed entity.
    /// </summary>
    public class Entity {
        IComponent[] _components;
        Action<Entity, int, IComponent> _changed;
        internal Action<Entity> destroyed;

        internal void init(int totalComponents, Action<Entity, int, IComponent> changed) {
            _components = new IComponent[totalComponents];
            _changed = changed;
        }

        public bool HasComponent(int index) { return _components[index] != null; }

        public IComponent GetComponent(int index) { return _components[index]; }

        public IComponent[] GetComponents() { return _components.Where(c => c != null).ToArray(); }

        public void AddComponent(int index, IComponent component) {
            if (HasComponent(index)) {
                throw new InvalidOperationException("Entity already has component " + index);
            }
            ReplaceComponent(index, component);
        }

        // Adds the component when absent; groups see a replace as removed, then added.
        public void ReplaceComponent(int index, IComponent component) {
            var previous = _components[index];
            _components[index] = component;
            _changed(this, index, previous);
        }

        public void RemoveComponent(int index) {
            if (!HasComponent(index)) {
                throw new InvalidOperationException("Entity has no component " + index);
            }
            ReplaceComponent(index, null);
        }

        public void Destroy() {
            for (int i = 0; i < _components.Length; i++) {
                if (HasComponent(i)) {
                    RemoveComponent(i);
                }
            }
            destroyed(this);
        }
    }

    public class Matcher<TEntity> where TEntity : Entity {
        internal int[] indices;

        public static Matcher<TEntity> AllOf(params int[] indices) { return new Matcher<TEntity> { indices = indices }; }
    }

    public interface IGroup<TEntity> where TEntity : Entity {
        /// <summary>
        /// Both events pass only the entity and the component that was in the slot before the
        /// change. Entitas's group events also pass the group and the index, and its OnEntityAdded
        /// passes the new component.
        /// </summary>
        event Action<TEntity, IComponent> OnEntityAdded, OnEntityRemoved;
        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
    }

    class Group<TEntity> : IGroup<TEntity> where TEntity : Entity {
        readonly List<TEntity> _entities = new List<TEntity>();
        internal Matcher<TEntity> matcher;
        public event Action<TEntity, IComponent> OnEntityAdded, OnEntityRemoved;

        internal void handle(TEntity entity, IComponent previous) {
            if (_entities.Remove(entity) && OnEntityRemoved != null) {
                OnEntityRemoved(entity, previous);
            }
            if (matcher.indices.All(entity.HasComponent)) {
                _entities.Add(entity);
                if (OnEntityAdded != null) {
                    OnEntityAdded(entity, previous);
                }
            }
        }

        public TEntity[] GetEntities() { return _entities.ToArray(); }

        public List<TEntity> GetEntities(List<TEntity> buffer) {
            buffer.Clear();
            buffer.AddRange(_entities);
            return buffer;
        }

        public TEntity GetSingleEntity() {
            if (_entities.Count > 1) {
                throw new InvalidOperationException("More than one entity in the group");
            }
            return _entities.FirstOrDefault();
        }
    }

    // Collects the entities that enter its group (Added).
    public interface ICollector<TEntity> where TEntity : Entity {
        List<TEntity> collectedEntities { get; }
    }

    class Collector<TEntity> : ICollector<TEntity> where TEntity : Entity {
        public List<TEntity> collectedEntities { get; } = new List<TEntity>();
    }

    public interface IContext<TEntity> where TEntity : Entity {
        ICollector<TEntity> CreateCollector(Matcher<TEntity> matcher);
    }

    public class Context<TEntity> : IContext<TEntity> where TEntity : Entity, new() {
        readonly int _totalComponents;
        readonly List<TEntity> _entities = new List<TEntity>();
        readonly Dictionary<Matcher<TEntity>, Group<TEntity>> _groups = new Dictionary<Matcher<TEntity>, Group<TEntity>>();
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();

        public Context(int totalComponents) { _totalComponents = totalComponents; }

        public TEntity CreateEntity() {
            var entity = new TEntity();
            entity.init(_totalComponents, onComponentChanged);
            entity.destroyed = e => _entities.Remove((TEntity)e);
            _entities.Add(entity);
            return entity;
        }

        public TEntity[] GetEntities() { return _entities.ToArray(); }

        // Groups are cached by matcher; the generated matchers are single instances.
        public IGroup<TEntity> GetGroup(Matcher<TEntity> matcher) {
            Group<TEntity> group;
            if (!_groups.TryGetValue(matcher, out group)) {
                _groups.Add(matcher, group = new Group<TEntity> { matcher = matcher });
                _entities.ForEach(e => group.handle(e, null));
            }
            return group;
        }

        public ICollector<TEntity> CreateCollector(Matcher<TEntity> matcher) {
            var collector = new Collector<TEntity>();
            GetGroup(matcher).OnEntityAdded += (entity, previous) => {
                if (!collector.collectedEntities.Contains(entity)) {
                    collector.collectedEntities.Add(entity);
                }
            };
            return collector;
        }

        public void AddEntityIndex(IEntityIndex entityIndex) { _entityIndices.Add(entityIndex.name, entityIndex); }

        public IEntityIndex GetEntityIndex(string name) { return _entityIndices[name]; }

        void onComponentChanged(Entity entity, int index, IComponent previous) {
            foreach (var group in _groups.Values.Where(g => g.matcher.indices.Contains(index)).ToArray()) {
                group.handle((TEntity)entity, previous);
            }
        }
    }

    /// <summary>
    /// This stub has no Activate, Deactivate or Clear and takes no retain on collected entities,
    /// unlike Entitas's reactive systems.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : Entity {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) { _collector = GetTrigger(context); }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Execute() {
            _buffer.Clear();
            _buffer.AddRange(_collector.collectedEntities.Where(Filter));
            _collector.collectedEntities.Clear();
            if (_buffer.Count != 0) {
                Execute(_buffer);
            }
        }
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem {
        readonly List<ISystem> _systems = new List<ISystem>();

        public Systems Add(ISystem system) {
            _systems.Add(system);
            return this;
        }

        public void Initialize() { foreach (var s in _systems.OfType<IInitializeSystem>()) s.Initialize(); }
        public void Execute() { foreach (var s in _systems.OfType<IExecuteSystem>()) s.Execute(); }
        public void Cleanup() { foreach (var s in _systems.OfType<ICleanupSystem>()) s.Cleanup(); }
    }

    public static class CollectionExtension {
        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> entities) {
            if (entities.Count != 1) {
                throw new InvalidOperationException("Expected exactly one entity but found " + entities.Count);
            }
            return entities.First();
        }
    }
}

namespace Entitas.CodeGeneration.Attributes {

    public enum EventTarget { Any, Self }
    public enum EventType { Added, Removed }
    public enum CleanupMode { DestroyEntity }

    public class ContextAttribute : Attribute {
        /// <summary>
        /// These attributes discard their arguments; in Entitas they keep them for its code
        /// generator to read.
        /// </summary>
        public ContextAttribute(string name) { }
    }

    public class UniqueAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class EventAttribute : Attribute {
        public EventAttribute(EventTarget target, EventType type = EventType.Added, int priority = 0) { }
    }

    public class CleanupAttribute : Attribute {
        public CleanupAttribute(CleanupMode mode) { }
    }

    public class DontGenerateAttribute : Attribute {
        public DontGenerateAttribute(bool generateIndex) { }
    }
}

namespace Entitas.Unity.VisualDebugging { }
