// IxleLix browser functions invoked from the components and PlayerService through IJSRuntime.

// Player: one audio element, reporting its state, time and duration back to PlayerService.
const player = new Audio();
let playerServiceReference = null;

function notifyPlayerService(method, ...args) {
    playerServiceReference?.invokeMethodAsync(method, ...args).catch(() => { });
}

player.addEventListener("loadstart", () => notifyPlayerService("SetPlayerState", "loading"));
player.addEventListener("waiting", () => notifyPlayerService("SetPlayerState", "loading"));
player.addEventListener("playing", () => notifyPlayerService("SetPlayerState", "playing"));
player.addEventListener("pause", () => notifyPlayerService("SetPlayerState", "paused"));
player.addEventListener("timeupdate", () => notifyPlayerService("UpdateNowPlayingTime", player.currentTime));
player.addEventListener("durationchange", () => {
    if (isFinite(player.duration)) {
        notifyPlayerService("UpdateEpisodeNowPlayingDuration", player.duration);
    }
});

window.setDotNetObjectReference = (reference) => playerServiceReference = reference;

window.playSource = (url) => {
    player.src = url;
    return player.play().catch(() => notifyPlayerService("SetPlayerState", "paused"));
};

window.play = () => player.play().catch(() => notifyPlayerService("SetPlayerState", "paused"));

window.pause = () => player.pause();

window.stop = () => {
    player.pause();
    player.removeAttribute("src");
    player.load(); // stops the download, and drops the queued "pause" event: report it here
    notifyPlayerService("SetPlayerState", "paused");
};

window.setCurrentTime = (seconds) => player.currentTime = seconds;

window.setVolume = (volume) => player.volume = Math.min(Math.max(volume, 0), 100) / 100;

window.setPlayerMetadata = (metadata) => {
    if ("mediaSession" in navigator) {
        navigator.mediaSession.metadata = new MediaMetadata({
            title: metadata.title ?? "",
            artist: metadata.artist ?? "",
            artwork: metadata.artworkSrc ? [{ src: metadata.artworkSrc }] : []
        });
    }
};

window.setMobileBodyOverflowHidden = () => document.body.style.overflow = "hidden";

window.setMobileBodyOverflowAuto = () => document.body.style.overflow = "auto";

// Page helpers
window.getTimezoneOffset = () => new Date().getTimezoneOffset();

window.getUserAgent = () => navigator.userAgent;

window.setEpisodeDescriptionAnchorTargetsBlank = () =>
    document.querySelectorAll("#episode-description a").forEach(anchor => anchor.target = "_blank");

window.setLatestEpisodeBlockContentHeight = () => {
    const content = document.getElementById("latestepisode-content");
    if (content) {
        document.getElementById("latestepisode-background").style.height = content.offsetHeight + "px";
        document.getElementById("latestepisode-overlay").style.height = content.offsetHeight + "px";
    }
};
