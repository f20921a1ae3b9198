/*
 * Writes save data to Google Play Games saved games and reports the outcome through onSaved.
 * CommitSaveGame stores the data and played time and commits them with a new description.
 * SavedGameWritten then raises "succes" on success, or retries through TryAgain with the same data
 * and time before finally raising "failed".
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;

public class SaveGooglePlay
{
	public byte[] data;
	public int count = 0;
	public delegate void MethodContainer(string data);
	public event MethodContainer onSaved;
	
	
	public float totalTime = 40.0f;

    private void TryAgain(ISavedGameMetadata metadata)
	{
		ISavedGameClient savedGameClient = GooglePlayGames.PlayGamesPlatform.Instance.SavedGame;
		SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder()
			.WithUpdatedPlayedTime(TimeSpan.FromSeconds(totalTime))
				.WithUpdatedDescription("Saved Game at " + DateTime.Now);
		SavedGameMetadataUpdate updatedMetadata = builder.Build();
		savedGameClient.CommitUpdate(metadata, updatedMetadata, data, SavedGameWritten);
	}
	
	public void SavedGameWritten(SavedGameRequestStatus status,ISavedGameMetadata game){
		    if(status == SavedGameRequestStatus.Success){
			        if(onSaved!=null)
				                onSaved("succes");
			    }else{
				        // count is checked before it is incremented, so one save makes at most six
				        // attempts: the first commit plus five retries.
				        if(count < 5){
					            count++;
					            TryAgain(game);
					        }else{
						            if(onSaved!=null)
							                onSaved("failed");
						        }
				    }
	}

	public void CommitSaveGame(byte[] data, float time, ISavedGameMetadata metadata)
    {
		// Resetting count gives each new save its own five retries.
		count = 0;
		
		this.data = data;
		totalTime = time;
		
		ISavedGameClient savedGameClient = GooglePlayGames.PlayGamesPlatform.Instance.SavedGame;
		SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder()
			.WithUpdatedPlayedTime(TimeSpan.FromSeconds(totalTime))
				.WithUpdatedDescription("Saved Game at " + DateTime.Now);
		SavedGameMetadataUpdate updatedMetadata = builder.Build();
			
		savedGameClient.CommitUpdate(metadata, updatedMetadata, data, SavedGameWritten);
		
	}
}
