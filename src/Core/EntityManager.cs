using System.Collections;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _Core
{
    /// <summary>
    /// Entities in the order they were added. Dead entities leave on Update; entities may be
    /// added, cleared or killed while the manager is being enumerated or handling input.
    /// </summary>
    public class EntityManager : IEnumerable<Entity>
    {
        readonly List<Entity> entities = new List<Entity>();

        public int Count
        {
            get { return entities.Count; }
        }

        public Entity this[int index]
        {
            get { return entities[index]; }
        }

        public void Add(Entity entity)
        {
            entities.Add(entity);
        }

        public void Clear()
        {
            entities.Clear();
        }

        public void Update(GameTime gameTime)
        {
            foreach (Entity entity in entities.ToArray())
            {
                entity.Update(gameTime);
            }
            entities.RemoveAll(e => e.IsDead);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (Entity entity in entities)
            {
                entity.Draw(spriteBatch);
            }
        }

        /// <summary>True when one of the entities used the input.</summary>
        public bool HandleInput(InputState input)
        {
            foreach (Entity entity in entities.ToArray())
            {
                if (entity.HandleInput(input))
                {
                    return true;
                }
            }
            return false;
        }

        public IEnumerator<Entity> GetEnumerator()
        {
            return ((IEnumerable<Entity>)entities.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
