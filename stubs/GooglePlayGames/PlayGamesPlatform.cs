// Stand-in for the Google Play Games cloud save: an in-memory store of saved games by name. Opening
// gives the save's metadata; a commit keeps the bytes and the update and answers Success, or, while
// failures is above 0, a failure.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public SavedGameStore SavedGame = new SavedGameStore();
	}

	public class SavedGameStore : ISavedGameClient
	{
		public Dictionary<string, byte[]> saves = new Dictionary<string, byte[]>();
		public Dictionary<string, SavedGameMetadataUpdate> updates = new Dictionary<string, SavedGameMetadataUpdate>();
		public int failures;

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			// Answers Success at once for any name and ignores the data source and conflict
			// strategy; the real client can report a failure here.
			completedCallback(SavedGameRequestStatus.Success, new SavedGameMetadata { Filename = filename });
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (failures > 0)
			{
				failures--;
				callback(SavedGameRequestStatus.InternalError, metadata);
				return;
			}
			saves[metadata.Filename] = updatedBinaryData;
			updates[metadata.Filename] = updateForMetadata;
			callback(SavedGameRequestStatus.Success, metadata);
		}
	}

	class SavedGameMetadata : ISavedGameMetadata
	{
		public string Filename { get; set; }
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// The real enum has more failure statuses than these two.
	/// </summary>
	public enum SavedGameRequestStatus
	{
		Success,
		TimeoutError,
		InternalError
	}

	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime
	}

	public interface ISavedGameMetadata
	{
		string Filename { get; }
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}

	public class SavedGameMetadataUpdate
	{
		public TimeSpan playedTime;
		public string description;

		public class Builder
		{
			SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

			public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
			{
				update.playedTime = newPlayedTime;
				return this;
			}

			public Builder WithUpdatedDescription(string description)
			{
				update.description = description;
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				return update;
			}
		}
	}
}
