using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Visibility setting for this event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Numbering starts at 1, so default(EventVisibility) is neither Hidden nor Revealed. Check
        /// the value explicitly before trusting an unset field.
        /// </summary>
        Hidden = 1,

        Revealed = 2,
    }

    /// <summary>
    /// Client for interactions with the event API.
    /// </summary>
    public interface IEventsClient
    {

        /// <summary>
        /// Increments an event by the given number of steps.
        /// </summary>
        /// <param name="eventId">The id for the event.</param> 
        /// <param name="stepsToIncrement">The amount to increment by.</param> 
        void IncrementEvent(string eventId, uint stepsToIncrement);

        /// <summary>
        /// Fetch a specific event.
        /// </summary>
        /// <param name="source">Whether to fetch from cache or pull from server.</param>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="callback">Callback on completion.</param>
        void FetchEvent(
            DataSource source,
            string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Fetch all events.
        /// </summary>
        /// <param name="source">Whether to fetch from cache or pull from server.</param>
        /// <param name="callback">Callback on completion.</param>
        void FetchAllEvents(
            DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);
    }
}
